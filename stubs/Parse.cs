// Stand-in for the Parse SDK and its server: the config's parameters are read in the background
// from the JSON object in the file that the setting PARSE_CONFIG names; with none the task faults.
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseConfig {
		JsonElement parameters;

		public static Task<ParseConfig> GetAsync()
		{
			string path = Environment.GetEnvironmentVariable("PARSE_CONFIG");
			return Task.Run(() => {
				ParseConfig config = new ParseConfig();
				config.parameters = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
				return config;
			});
		}

		public T Get<T>(string key)
		{
			return parameters.GetProperty(key).Deserialize<T>();
		}
	}
}
