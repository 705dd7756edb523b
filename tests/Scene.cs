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
		Level.Boot();
		Console.SetOut(log);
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
	protected static MovingController Player { get { return Find<PlayerController>("player"); } }
	protected static Vector3 At(float x, float y) { return new Vector3(x, y, 0); }
	protected int Count(string text) { return log.ToString().Split('\n').Count(l => l.Contains(text)); }

	//	a carpet standing on a tile, carried by its own MovingController
	protected static MovingController Carpet(float x, float y, bool keepsWater) {
		GameObject carpet = Level.Piece("Untagged", x, y, true, true);
		MovingController clr = Add<MovingController>(carpet);
		Add<Test1>(carpet);
		if (keepsWater) Add<Carpet>(carpet).clr = clr;
		return clr;
	}

	//	an arrow of a colour facing the way of angle z, its clips on a child
	protected static OnDirect Arrow(float x, float y, float z, OnDirect.DIRIECT_TYPE color) {
		GameObject arrow = Level.Piece("arrow", x, y, true, false);
		arrow.transform.localEulerAngles = new Vector3(0, 0, z);
		GameObject sprite = new GameObject("sprite");
		sprite.transform.parent = arrow.transform;
		Add<tk2dSprite>(sprite);
		OnDirect direct = Add<OnDirect>(arrow);
		direct.anim = Add<tk2dSpriteAnimator>(sprite);
		direct.color = color;
		direct.index = 1;
		return direct;
	}
	protected static GameObject Switch(float x, float y) {
		GameObject floor = Level.Piece("switch", x, y, true, false);
		Add<GameSwitch>(floor).spr = Add<tk2dSprite>(floor);
		return floor;
	}

	//	a self-moving piece with a trigger collider
	protected static T Mover<T>(string tag, float x, float y, MovingController.DIRECTION start) where T : AutoMoving, new() {
		T mover = Add<T>(Level.Piece(tag, x, y, true, true));
		mover.startDirect = start;
		return mover;
	}
}
