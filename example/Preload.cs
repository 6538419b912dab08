// Plays the Unity player: opens Preload, makes the Admanager (so its Start runs), then runs a frame a line
// of input: the tasks posted to the main thread, then the public method of Ads that the line names.
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Preload {
	public static void Main()
	{
		// Set first, because LoadLevel throws on a thread with no context.
		SynchronizationContext.SetSynchronizationContext(new UnitySynchronizationContext());
		Application.LoadLevel("Preload");
		Ads ads = Ads.Instance;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			UnitySynchronizationContext.ExecuteTasks();
			// Only parameterless methods work, since Invoke throws for others; a void method logs
			// an empty result.
			MethodInfo method = typeof(Ads).GetMethod(line, BindingFlags.Instance | BindingFlags.Public);
			if (method == null)
				Debug.Log("Ads has no public method " + line);
			else
				Debug.Log(line + " returned " + method.Invoke(ads, null));
		}
	}
}
