using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start (Host) on a fresh PlayerPrefs file, with what it prints kept for the test.</summary>
public class Play : IDisposable
{
	public readonly string prefsFile = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	public Host host;

	public Play(params string[] commands)
	{
		File.Delete(prefsFile);
		// No test asks the ad settings URL's real host: without a stand-in server, a closed local port answers.
		if (Environment.GetEnvironmentVariable("http_proxy") == null)
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:1");
		Console.SetOut(output);
		host = new Host(prefsFile);
		Do(commands);
	}

	/// <summary>Scene 0 runs first (the ad settings prefs), then the scene is loaded and started.</summary>
	public static Play Scene(int index, params string[] input)
	{
		return new Play("wait 0.5", "load " + index, "wait 0.1").Do(input);
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) host.Do(c);
		return this;
	}

	/// <summary>Everything printed so far.</summary>
	public string Out { get { return output.ToString(); } }

	public static T Get<T>(string name) where T : class
	{
		return Host.Find(name).GetComponent<T>();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
