using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//	each test starts from the first scene's kept objects, a fresh level and empty PlayerPrefs
public class Scene {
	protected StringWriter log = new StringWriter();

	public Scene() {
		Console.SetOut(log);
		Level.Boot();
		Input.mouseHeld = false;
		Engine.Frame();
		PlayerPrefs.DeleteAll();
		MasterAudio.playing.Clear();
	}

	protected static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
	}
	protected static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }
	protected static T Find<T>(string tag) where T : Component {
		return Engine.objects.Where(g => g.tag == tag).Select(g => g.GetComponent<T>()).First();
	}
	protected static Vector3 At(float x, float y) { return new Vector3(x, y, 0); }
	protected int Count(string text) { return log.ToString().Split('\n').Count(l => l.Contains(text)); }
}
