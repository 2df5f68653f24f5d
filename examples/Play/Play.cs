// Does Unity's part for the game's scripts: builds the scene they look up and the Resources
// placeholders, as Unity would load them (nothing is drawn), runs the frames, takes typed
// commands and the host's contacts, and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Play
{
	/// <summary>
	/// Length of every frame the host runs. A "wait n" runs Math.Round(n / 0.02) frames in all:
	/// "wait 0.6" gives 29 frames in the loop plus the one that ends Command, 30 in total.
	/// </summary>
	const float FrameLength = 0.02f;
	static GameObject player;
	/// <summary>
	/// Lets Thing find a prefab by tag. Registered prefabs are outside Engine.Objects, so LoadScene
	/// leaves them alone and Build must clear this list itself before registering new ones.
	/// </summary>
	static readonly List<GameObject> prefabs = new List<GameObject>();

	/// <summary>
	/// Every built object sits at z -2, the same depth as the player and the prefabs.
	/// </summary>
	static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new()
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, -2);
		return go.AddComponent<T>();
	}

	// Every script's clip is a blank placeholder named after its field.
	static void Clips(Component c)
	{
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(c, new AudioClip(f.Name));
	}

	/// <summary>
	/// Register runs before AddComponent. This takes the prefab out of the scene, so its scripts
	/// never wake and only its copies run. The default x 9.5 lies just past the 8.9 edge that
	/// OnScreen uses.
	/// </summary>
	static GameObject Prefab(string name, string tag, float x = 9.5f, float y = -2.9f)
	{
		var go = new GameObject(name) { tag = tag };
		Resources.Register(name, go);
		prefabs.Add(go);
		go.transform.position = new Vector3(x, y, -2);
		go.AddComponent<Collider>();
		go.AddComponent<tk2dSpriteAnimator>();
		return go;
	}

	static void Weapon(string name, string tag)
	{
		// Weapons start at the player's x, -2.11.
		var weapon = Prefab(name, tag, -2.11f).AddComponent<xuanzhuan>();
		weapon.speed = 360;
		weapon.speed2 = 6;
		Clips(weapon);
	}

	// The scene and the Resources, then the first frame.
	public static void Build()
	{
		Engine.LoadScene();
		prefabs.Clear();
		Application.platform = RuntimePlatform.Android;
		Resources.Register("button_click", new AudioClip("button_click"));
		// The seventh entry is named Enemy8, not Enemy7: i = 6 gives 8, and i = 0..5 give
		// Enemy1..Enemy6. Each prefab is tagged with the matching entry.
		string[] enemies = { "shixianggui", "guihuaxiang", "window", "wood", "chuzi", "zhanfu", "fate" };
		for (int i = 0; i < enemies.Length; i++)
			Prefab("Enemy" + (i < 6 ? i + 1 : 8), enemies[i]).AddComponent<EnemyMove>();
		Prefab("Wolf", "wolf").AddComponent<guaiwuMove>();
		Prefab("Soul", "youling").AddComponent<guaiwuMove>();
		Prefab("guaiwucreat", "Untagged").AddComponent<guaiwuMove>();
		Weapon("Knife", "feidaoF");
		Weapon("shizijia", "shizijiaF");
		Weapon("chuizi", "chuziF");
		Weapon("futou", "zhanfuF");

		var camera = Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		foreach (var name in new[] { "Startbutton", "Helpbutton", "fanhui", "butishi", "Helpbutton2", "jixu2", "pause",
			"Continuebutton", "Soundon", "SoundOff", "ReStart", "fankui", "Share", "jumpbutton", "feidaobutton",
			"shizijiabutton", "chuizibutton", "futouobutton" })
			Add<tk2dUIItem>(name);
		// Button searches Engine.Objects, so Soundon is found here even though it was made a
		// moment earlier.
		Add<tk2dSlicedSprite>("Soundonpicture").transform.parent = Button("Soundon").transform;
		foreach (var name in new[] { "Startbg", "Startbg2", "Startbg3", "life", "feidao", "chuizi", "futou", "shizijia", "scoretitle" })
			Add<tk2dSprite>(name);
		// Startbg3 starts fully transparent.
		GameObject.Find("Startbg3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		Add<tk2dSprite>("HelpBG", 14, 8);
		Add<tk2dSprite>("Help2", 14, 12);
		Add<tk2dSprite>("EndBG", 0, 12);
		Add<tk2dSlicedSprite>("butishipic");
		foreach (var name in new[] { "Score", "lifetext", "lastscore", "best", "feidaocount", "shizijiacount", "chuizicount", "futoucount" })
			Add<tk2dTextMesh>(name);

		// As the Inspector would, before the objects are active; the player first.
		player = new GameObject("player") { tag = "player" };
		// While the player is inactive, AddComponent wakes nothing, so the fields set below are in
		// place before Awake and OnEnable run at SetActive(true).
		player.SetActive(false);
		player.transform.position = new Vector3(-2.11f, -2.9f, -2);
		player.AddComponent<tk2dSprite>();
		player.AddComponent<tk2dSpriteAnimator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		var move = player.AddComponent<PlayerMove>();
		move.fire = Button("feidaobutton");
		move.shizijia = Button("shizijiabutton");
		move.chuizi = Button("chuizibutton");
		move.futou = Button("futouobutton");
		move.jump = Button("jumpbutton");
		move.xiali = -1;
		move.speedup = 400;
		Clips(move);
		Clips(player.AddComponent<PlayCollider>());
		player.SetActive(true);

		// Built after the player, so on activation GameControll, Score and EnemyCreat wake second.
		var game = new GameObject("GameControll");
		game.SetActive(false);
		var controll = game.AddComponent<GameControll>();
		controll.pausebutton = Button("pause");
		controll.continuebutton = Button("Continuebutton");
		controll.Soundbutton = Button("Soundon");
		controll.soundoffbutton = Button("SoundOff");
		controll.ReStart = Button("ReStart");
		controll.Startbutton = Button("Startbutton");
		controll.Helpbutton = Button("Helpbutton");
		controll.fanhuibutton = Button("fanhui");
		controll.fankuibutton = Button("fankui");
		controll.sharebutton = Button("Share");
		controll.butishi = Button("butishi");
		controll.jixu2 = Button("jixu2");
		controll.itime = 0.5f;
		game.AddComponent<Score>();
		game.AddComponent<EnemyCreat>();
		game.SetActive(true);
		// The first frame runs every pending Start.
		Engine.Frame(FrameLength);
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, so hidden buttons are still
	/// returned. It gives null when no object has the name or the object has no tk2dUIItem.
	/// </summary>
	static tk2dUIItem Button(string name) =>
		Engine.Objects.FirstOrDefault(g => g.name == name)?.GetComponent<tk2dUIItem>();

	// A new thing with the tag: a copy of the prefab that has it, else a blank thing.
	static GameObject Thing(string tag, Vector3 at)
	{
		// Uses the first prefab with that tag; "Untagged" would give guaiwucreat. A tag no prefab
		// has, such as a pickup, gets a blank object. That object carries a Collider, which
		// Contact reads, and a "(Clone)" name, which Screen and InPlay count.
		var prefab = prefabs.FirstOrDefault(p => p.tag == tag);
		GameObject thing;
		if (prefab != null) thing = (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
		else
		{
			thing = new GameObject(tag + "(Clone)") { tag = tag };
			thing.transform.position = at;
			thing.AddComponent<Collider>();
		}
		// The extra frame lets the new copy's Start run before any contact reaches it.
		Engine.Frame(FrameLength);
		return thing;
	}

	// The host's physics: a contact told to both sides, unless a collider is off.
	static void Contact(GameObject a, GameObject b)
	{
		// Both objects must carry a Collider; anything made by Thing does.
		if (!a.GetComponent<Collider>().enabled || !b.GetComponent<Collider>().enabled) return;
		// A window or wood on either side makes the contact a collision (Enter, then Stay).
		// Anything else is a trigger, and each side gets the other's Collider.
		bool platform = a.tag == "window" || a.tag == "wood" || b.tag == "window" || b.tag == "wood";
		foreach (var (self, other) in new[] { (a, b), (b, a) })
			if (platform)
			{
				self.SendMessage("OnCollisionEnter", new Collision(other));
				self.SendMessage("OnCollisionStay", new Collision(other));
			}
			else self.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	// One typed command, then one frame (the last of a wait's); what it says back, if anything.
	public static string Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string said = null;
		// An empty line just runs the closing frame. A "wait" with a bad number falls through to
		// the button lookup and usually ends as an unknown command.
		if (words.Length == 0) { }
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds))
			for (int i = 1; i < Math.Round(seconds / FrameLength); i++) Engine.Frame(FrameLength);
		else if (words[0] == "back") Input.Release(KeyCode.Escape);
		else if (words[0] == "touch" && words.Length >= 2)
		{
			var at = player.transform.position;
			// "above" puts the thing 1 unit below the player, so the player lands on it. Otherwise
			// the thing appears 0.5 units to the player's right.
			bool above = words.Length == 3 && words[2] == "above";
			Contact(player, Thing(words[1], above ? new Vector3(at.x, at.y - 1, at.z) : new Vector3(at.x + 0.5f, at.y, at.z)));
		}
		else if (words[0] == "hit" && words.Length == 2)
		{
			// The newest thrown weapon. Prefabs are not in Engine.Objects, so only copies match.
			var weapon = Engine.Objects.LastOrDefault(g => g.GetComponent<xuanzhuan>() != null);
			if (weapon == null) said = "no thrown weapon in play";
			else Contact(weapon, Thing(words[1], weapon.transform.position));
		}
		else if (Button(words[0]) is tk2dUIItem button)
		{
			// The name is checked against the typed word, so a hidden button reports itself and is
			// not pressed.
			if (button.gameObject.activeSelf) button.Press();
			else said = words[0] + " is hidden and can't be pressed";
		}
		else said = "unknown command: " + line;
		// Every command ends with one frame, unknown ones too.
		Engine.Frame(FrameLength);
		return said;
	}

	static bool OnScreen(string name)
	{
		var go = GameObject.Find(name);
		// Find skips inactive objects. Visible here means |x| < 8.9 and |y| < 5.
		return go != null && Math.Abs(go.transform.position.x) < 8.9f && Math.Abs(go.transform.position.y) < 5;
	}

	static string Alpha(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().color.a.ToString("0.00");

	public static string Screen()
	{
		var texts = string.Join("  ", new[] { "Score", "lifetext", "best", "feidaocount", "shizijiacount", "chuizicount", "futoucount" }
			.Select(n => n + " " + GameObject.Find(n).GetComponent<tk2dTextMesh>().text));
		// Only shown buttons are listed, in the order they were made.
		var buttons = Engine.Objects.Where(g => g.activeSelf && g.GetComponent<tk2dUIItem>() != null).Select(g => g.name);
		var panels = new[] { "Startbg", "Help2", "HelpBG", "EndBG" }.Where(OnScreen)
			.Select(n => n == "Startbg" ? $"Startbg (Startbg2 {Alpha("Startbg2")}, Startbg3 {Alpha("Startbg3")})" : n);
		// Copies are listed in the order made, each with its x to two decimals.
		var things = Engine.Objects.Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name + " " + g.transform.position.x.ToString("0.00"));
		return $"{texts}  time {Time.timeScale}\nbuttons: {string.Join(" ", buttons)}\npanels: {string.Join(" ", panels)}\nin play: {string.Join(", ", things)}";
	}
}
