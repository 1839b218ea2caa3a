using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's menu scene afresh, with settings in memory only.
/// </summary>
public abstract class SceneTest
{
	protected Host host;

	protected SceneTest() { Start(false); }

	protected void Start(bool free) { host = new Host(null, free); }

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<TextMesh>(name).text; }
	protected static bool Shown(string name) { GameObject o = GameObject.Find(name); return o != null && o.GetComponent<Renderer>().enabled; }
	protected static CurrentConfig Config { get { return Get<CurrentConfig>("CurrentConfigHolder"); } }

	// Runs command lines that have nothing to say.
	protected void Do(params string[] lines)
	{
		foreach (string line in lines) { Assert.Null(host.Run(line)); }
	}

	// Waits out the splash, then slides to the plane behind the button.
	protected void Open(params string[] buttons)
	{
		Do("wait 2.1");
		foreach (string button in buttons) { Do("tap " + button, "wait 1"); }
	}

	// What the engine and the stand-ins print while the commands run.
	protected string Output(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try { Do(lines); } finally { Console.SetOut(console); }
		return text.ToString();
	}
}
