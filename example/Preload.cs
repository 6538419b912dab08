// Plays the Unity player's part: opens the Preload scene, makes the Admanager (so its Start runs),
// then calls the public method of Ads that each line of standard input names.
using System;
using System.Reflection;
using UnityEngine;

public static class Preload {
	public static void Main()
	{
		Application.LoadLevel("Preload");
		Ads ads = Ads.Instance;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			MethodInfo method = typeof(Ads).GetMethod(line.Trim(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method == null)
				Debug.Log("Ads has no public method " + line);
			else
				Debug.Log(line + " returned " + method.Invoke(ads, null));
		}
	}
}
