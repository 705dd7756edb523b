using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Does Unity's part for a level: builds its objects from a map (x = column, y = minus the row),
/// feeds the player's input, runs frames and draws the board.
/// </summary>
public class Level {
	//	the map's objects and the character each is drawn with
	public Dictionary<GameObject, char> drawn = new Dictionary<GameObject, char>();
	int width, height;

	//	the build's first scene: Splash and the objects it keeps across loads, run until the menu
	public static void Boot() {
		if (AudioManager.instance != null) return;
		new GameObject("Splash").AddComponent<Splash>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		new GameObject("Admanager").AddComponent<Admanager>();
		while (Application.loadedLevelName != "Menu") Engine.Frame();
	}

	//	stands in for the menu's choice: the first line holds levelIndex and minMove, the map follows
	public Level(params string[] lines) {
		string[] head = lines[0].Split(' ');
		Application.LoadLevel("Level" + head[0]);
		PoolManager.Pools["Game"] = new GameObject("Pool").AddComponent<SpawnPool>();
		new GameObject("EasyTouch").AddComponent<EasyTouch>();
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.levelIndex = int.Parse(head[0]);
		manager.minMove = int.Parse(head[1]);
		height = lines.Length - 1;
		width = lines.Skip(1).Max(l => l.Length);
		for (int row = 1; row < lines.Length; row++) {
			for (int col = 0; col < lines[row].Length; col++) Tile(lines[row][col], col, 1 - row);
		}
	}

	//	an object of the level: a 1x1 box collider, solid or a trigger, and a body for what moves
	public static GameObject Piece(string tag, float x, float y, bool trigger, bool body) {
		GameObject g = new GameObject(tag) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<BoxCollider2D>().isTrigger = trigger;
		if (body) g.AddComponent<Rigidbody2D>();
		return g;
	}

	GameObject Tile(char c, int x, int y) {
		GameObject g;
		switch (c) {
		case '#': g = Piece("Untagged", x, y, false, false); break;
		case 'D': g = Piece("destructable", x, y, false, false); break;
		case 'X': g = Piece("crack_box", x, y, false, false); g.AddComponent<CrackBox>(); break;
		case 'P':
			g = Piece("player", x, y, false, true);
			g.AddComponent<PlayerController>();
			g.AddComponent<tk2dSprite>();
			g.AddComponent<tk2dSpriteAnimator>();
			AnnimationControl anim = g.AddComponent<AnnimationControl>();
			anim.move = "Move";
			anim.idle = "Idle";
			break;
		case 'B': g = Piece("box", x, y, false, true); g.AddComponent<BoxScript>(); Sprite(g); break;
		case 'O': g = Piece("ball", x, y, false, true); g.AddComponent<BallScript>(); Sprite(g); break;
		case 'M':
			g = Piece("moving_boom", x, y, false, true);
			g.AddComponent<MovingBoom>();
			GameObject child = new GameObject("sprite");
			child.transform.position = g.transform.position;
			child.transform.parent = g.transform;
			Sprite(child);
			break;
		case '*': g = Piece("auto_boom", x, y, true, false); g.AddComponent<AutoBoom>(); break;
		case 'C': g = Piece("coin", x, y, true, false); g.AddComponent<Coin>(); break;
		case '~': g = Piece("water", x, y, true, false); break;
		case 'G': g = Piece("final_gate", x, y, true, false); break;
		case 'T':
			g = Piece("trap", x, y, true, true);
			g.GetComponent<Rigidbody2D>().isKinematic = true;
			g.AddComponent<tk2dSprite>();
			g.AddComponent<TrapScript>();
			break;
		case '^': case 'v': case '<': case '>':
			g = Piece("Direct", x, y, true, false);
			g.AddComponent<AutoDirect>().direct = (MovingController.DIRECTION)"^v<>".IndexOf(c);
			break;
		default: return null;
		}
		drawn[g] = c;
		return g;
	}

	//	the sink animation of a box, ball or bomb
	static void Sprite(GameObject g) {
		g.AddComponent<tk2dSpriteAnimator>().defaultClip = "Sink";
	}

	//	U D L R press an arrow key for a frame; u d l r swipe; then frames until the player stops
	public void Play(char move) {
		int key = "UDLR".IndexOf(move);
		if (key >= 0) {
			Input.keyDown = KeyCode.UpArrow + key;
			Engine.Frame();
		} else {
			int way = "udlr".IndexOf(move);
			Vector3 drag = new[] { new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(-1, 0, 0), Vector3.right }[way];
			Input.mousePosition = Vector3.zero;
			Input.mouseHeld = true;
			for (int i = 0; i < 4; i++) {
				Input.mousePosition = drag * (10 * i);
				Engine.Frame();
			}
			Input.mouseHeld = false;
			Engine.Frame();
		}
		PlayerController player = PlayerController.instance;
		for (int frame = 0; frame < 1000 && player.gameObject.activeInHierarchy && player.state == MovingController.STATE.MOVE; frame++) {
			Engine.Frame();
		}
	}

	//	a character a cell: pieces over tiles, the player over all
	public string Board() {
		char[][] rows = Enumerable.Range(0, height).Select(r => new string('.', width).ToCharArray()).ToArray();
		foreach (var p in drawn.Where(p => p.Key.activeInHierarchy).OrderBy(p => p.Value == 'P' ? 2 : "BOM".IndexOf(p.Value) >= 0 ? 1 : 0)) {
			int col = Mathf.RoundToInt(p.Key.transform.position.x), row = -Mathf.RoundToInt(p.Key.transform.position.y);
			if (row >= 0 && row < height && col >= 0 && col < width) rows[row][col] = p.Value;
		}
		return string.Join("\n", rows.Select(r => new string(r)));
	}
}
