using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Plays the game through the host as a fresh start of the app, and reads what it prints.
public abstract class Playing : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected Playing ()
	{
		File.Delete ("PlayerPrefs.txt");
		// A new process: the singletons that live as long as the app start over.
		foreach (Type type in new[] { typeof(GameManager), typeof(AdsHandler) })
			type.GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	// Starts the host on the menu with that level saved (0: none saved).
	protected void Start (int savedLevel)
	{
		if (savedLevel > 0)
			PlayerPrefs.SetInt ("Level", savedLevel);
		Host.Start ();
	}

	protected void Play (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	protected void ToLevel (string stage)
	{
		Play ("tap Play", "wait 1", "tap " + stage, "wait 1");
	}

	protected string[] Lines {
		get { return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
	}

	protected int Count (string line)
	{
		return Lines.Count (l => l == line);
	}

	protected string[] Loads {
		get { return Lines.Where (l => l.StartsWith ("level ") && l.EndsWith (" loaded")).ToArray (); }
	}

	protected string Show (string name)
	{
		int before = Lines.Length;
		Host.Run ("show " + name);
		return Lines [before];
	}
}
