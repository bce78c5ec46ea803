// The start: it does the engine's part. It builds level 0 from the game's classes, then reads one command a line, runs it and a frame (60 a second), and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Runs until a frame ends the play or input runs out; a screen is printed after every line,
	/// even one Run rejected.
	/// </summary>
	public static void Main() {
		Boot();
		string line;
		while(Application.isPlaying && (line = Console.ReadLine()) != null) {
			Run(line);
			Console.WriteLine(Screen());
		}
	}

	// loads level 0 and runs its first frame, before any tap can come
	public static void Boot() {
		Engine.Start(Level);
		Engine.Frame(1 / 60f);
	}

	// level 0, as the scene wires it: every field is set before any Awake runs
	public static void Level(int index) {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>().Play();
		GameObject white = new GameObject("White");
		white.AddComponent<Renderer>().color.a = 1;
		GameObject gm = new GameObject("GameManager");
		GameObject manager = new GameObject("Manager");
		GameObject start = new GameObject("GameStart");
		GameObject players = new GameObject("Players");
		GameObject pool = new GameObject("Pool");
		GameObject hammer = new GameObject("Hammer");
		GameObject buttons = Make("Buttons", -5.5f);

		GameManager game = gm.AddComponent<GameManager>();
		game.soundon = new GameObject("SoundOn");
		game.soundoff = new GameObject("SoundOff");
		// SoundOn starts active and SoundOff hidden; the sound test checks the pair through Find,
		// which skips inactive objects.
		game.soundoff.SetActive(false);
		game.Camera = camera;
		game.BW = Make("BlueWin", 5.5f);
		game.RW = Make("RedWin", 5.5f);
		game.W = white;
		game.bluescore = new GameObject("BlueScore").AddComponent<tk2dTextMesh>();
		game.redscore = new GameObject("RedScore").AddComponent<tk2dTextMesh>();
		manager.AddComponent<Manager>().Player = players;

		GameStart title = start.AddComponent<GameStart>();
		title.Tital = new GameObject("Title");
		title.W = white;
		title.P = players;
		title.GP = pool;
		title.B = buttons;
		title.PB = Make("PauseButton", 5.5f);

		GameProjectPool gp = pool.AddComponent<GameProjectPool>();
		gp.dot = hammer;
		hammer.AddComponent<Hammer>();
		hammer.AddComponent<Rigidbody2D>();
		hammer.AddComponent<PolygonCollider2D>();
		hammer.SetActive(false);
		// Out of the scene, the template is skipped by Find, FindObjectOfType, the frame loop and
		// Screen; only its copies, which Instantiate names Hammer(Clone), show up there.
		Engine.scene.Remove(hammer);
		// Pool and, further down, Players start inactive, so Load gives them no Awake or OnEnable;
		// those come once SetActive(true) is called on them.
		pool.SetActive(false);

		// Builds one runner under Players, tagged Player, with its own hit and jump buttons; the
		// jump button starts hidden until a throw.
		Player Runner(string name, playtype pt) {
			GameObject go = new GameObject(name);
			go.tag = "Player";
			go.transform.parent = players.transform;
			go.AddComponent<Rigidbody2D>();
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<tk2dSpriteAnimator>();
			Player player = go.AddComponent<Player>();
			player.pt = pt;
			player.GM = gm;
			player.GP = gp;
			GameObject hit = Button(name + "Hit", buttontype.hit, player);
			GameObject jump = Button(name + "Jump", buttontype.jump, player);
			jump.SetActive(false);
			// A blue runner gets only BH and BJ, a red one only RH and RJ; the other pair stays
			// null.
			if(pt == playtype.blue) {
				player.BH = hit;
				player.BJ = jump;
			} else {
				player.RH = hit;
				player.RJ = jump;
			}
			return player;
		}

		// Each button sits under Buttons, so it is active only while Buttons is, and it knows its
		// kind, its runner and the Manager object.
		GameObject Button(string name, buttontype bt, Player player) {
			GameObject go = new GameObject(name);
			go.transform.parent = buttons.transform;
			ButtonAction action = go.AddComponent<ButtonAction>();
			action.bt = bt;
			action.player = player;
			action.manager = manager;
			return go;
		}

		P round = players.AddComponent<P>();
		round.GP = gp;
		round.blue = Runner("Blue", playtype.blue);
		round.red = Runner("Red", playtype.red);
		players.SetActive(false);

		new GameObject("Pause").AddComponent<Pause>().End = Make("End", -5.5f);
		new GameObject("Share").AddComponent<Share>();
		// A zone is only a tagged collider; with no physics, it matters only when a touch or leave
		// line names it.
		Zone("Ground", "ground");
		Zone("D", "D");
		new GameObject("EasySDK").AddComponent<EasySDK>();
		new GameObject("Demo").AddComponent<Demo>();
	}

	static GameObject Make(string name, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, y, 0);
		return go;
	}

	static void Zone(string name, string tag) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>();
	}

	// NAME MESSAGE | touch A B | leave A B | at NAME X Y | wait SECONDS | key KEY | gui LABEL | pause | resume
	public static void Run(string line) {
		// Empty entries are dropped, so extra spaces do no harm; a blank line leaves w empty, and
		// w[0] then throws IndexOutOfRangeException.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try {
			switch(w[0]) {
				// Seconds become whole frames: wait 0.25 gives 15, wait 0.02 gives round(1.2) = 1,
				// and zero or a negative number gives none; every other command runs one frame.
				case "wait": frames = (int)Math.Round(Number(w[1]) * 60); break;
				// An unknown key name makes Enum.Parse throw an ArgumentException; a known key
				// stays pressed for the next frame only.
				case "key": Input.pressed = Enum.Parse<KeyCode>(w[1]); break;
				case "gui": GUI.clicked = w[1]; break;
				case "pause": case "resume": Engine.Send("OnApplicationPause", w[0] == "pause"); break;
				case "at": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), 0); break;
				case "touch": Contact("OnTriggerEnter2D", Find(w[1]), Find(w[2])); break;
				case "leave": Contact("OnTriggerExit2D", Find(w[1]), Find(w[2])); break;
				// Any other first word names an active object and the second a method on it, as in
				// GameStart OP.
				default: Find(w[0]).SendMessage(w[1]); break;
			}
		} catch(Exception e) when(e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine(e is ArgumentException ? e.Message : "can't read: " + line);
			return;
		}
		for(int i = 0; i < frames && Application.isPlaying; i++) Engine.Frame(1 / 60f);
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name) {
		GameObject go = GameObject.Find(name);
		// GameObject.Find skips inactive objects, so a hidden object is reported the same as a
		// missing one.
		if(go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	// the physics' report that two colliders met or parted
	static void Contact(string message, GameObject a, GameObject b) {
		// Each side gets the message with the other's first Collider2D, whether box or polygon.
		a.SendMessage(message, b.GetComponent<Collider2D>());
		b.SendMessage(message, a.GetComponent<Collider2D>());
	}

	public static string Screen() {
		GameManager game = GameManager._instance;
		string screen = "time " + Text(Time.time) + "  " + game.gameState + "  Start " + GameObject.Find("Manager").GetComponent<Manager>().Start + "  score " + game.bluescore.text + ":" + game.redscore.text;
		// Lists only active objects that carry a Player or a Hammer, in scene order.
		foreach(GameObject go in Engine.scene) {
			if(!go.activeInHierarchy) continue;
			Player p = go.GetComponent<Player>();
			Hammer h = go.GetComponent<Hammer>();
			if(p != null) screen += "\n" + go.name + At(go) + " hold " + p.hold + " jump " + p.jump + " die " + p.die;
			if(h != null) screen += "\n" + go.name + At(go) + " " + h.color + " fly " + h.fly;
		}
		foreach(string name in new[] { "Title", "End", "BlueWin", "RedWin" }) screen += (name == "Title" ? "\n" : "  ") + name + " " + Text(GameObject.Find(name).transform.position.y);
		return screen + "  White " + Text(game.W.renderer.color.a) + "  music " + game.Camera.audio.isPlaying;
	}

	static string At(GameObject go) {
		return " (" + Text(go.transform.position.x) + ", " + Text(go.transform.position.y) + ")";
	}

	/// <summary>
	/// Two decimals and a dot: 5.5 prints 5.50 and -0.25 prints -0.25.
	/// </summary>
	static string Text(float value) {
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
