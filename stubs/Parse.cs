// Stand-in for Parse and its server: GetAsync reads, in the background, the JSON file that PARSE_CONFIG names.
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
