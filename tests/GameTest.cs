using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine: no scene, the game's statics as at launch, and saved
/// preferences of its own. Scenes are built and played as the example program does.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();
	static Dictionary<FieldInfo, object> launch;

	protected GameTest()
	{
		EngineHost.Reset();
		EngineHost.PrefsFile = prefs;
		EngineHost.Out = Output;
		if (launch == null)
			launch = typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in launch)
			field.Key.SetValue(null, field.Value);
		Scenes.Register();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	protected static GameObject Obj(string name)
	{
		return Commands.Find(name);
	}

	protected static T Get<T>(string name)
	{
		return Obj(name).GetComponent<T>();
	}

	// Opens GamePlay as level selection and control selection leave it.
	protected static void Play(int level, bool career = true, int bus = 0)
	{
		PlayerPrefs.SetInt("mode", career ? 1 : 0);
		Constants.LevelCount = level;
		Constants.SnakeSelection = bus;
		EngineHost.Load("GamePlay");
	}

	protected static void AssertFailed()
	{
		Assert.Equal("GameOver", Scene);
		Assert.Equal("levelfail", PlayerPrefs.GetString("gameover"));
	}

	protected static void Finish(int level, string result)
	{
		Constants.LevelCount = level;
		PlayerPrefs.SetString("gameover", result);
		EngineHost.Load("GameOver");
	}
}
