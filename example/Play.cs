// The start: it does the Unity host's part. It builds each scene's objects in code, since the Unity
// scenes are not part of the project, and plays the frames typed on standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives Host from text. Start registers the level names and the builder, then loads the first
/// scene. Line turns an input line into frames, a sent message or a listing of objects. Both return
/// what Host recorded since the last printout.
/// </summary>
public static class Play {
	static void Main(string[] args) {
		Print(Start(args.Length > 0 ? args[0] : "0"));
		for (string line; !Host.quit && (line = Console.ReadLine()) != null;) {
			Print(Line(line));
		}
	}

	static void Print(List<string> lines) {
		lines.ForEach(Console.WriteLine);
	}

	/// <summary>
	/// Loads the scene named or numbered, as any other load.
	/// </summary>
	public static List<string> Start(string scene) {
		// The order fixes each level's index: Build switches on it, Load prints levels[index], and
		// Application.LoadLevel(string) looks names up here. Both fields must be set before Load,
		// which uses them.
		Host.levels = new[] { "MainMenu", "Splashy", "Island", "Cave" };
		Host.build = Build;
		// A number is used as the index and anything else is looked up by name, so "2" and
		// "Island" both load index 2.
		Host.Load(int.TryParse(scene, out int level) ? level : Array.IndexOf(Host.levels, scene));
		return Printed();
	}

	/// <summary>
	/// Plays one line of input: keys held and `mouse X Y` for a frame, a leading number for that
	/// many frames, `call METHOD [ARG]` or `show NAME`. Returns what it prints.
	/// </summary>
	public static List<string> Line(string line) {
		// An empty line leaves no words, so it plays one frame with nothing held.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Lists active objects whose name starts with the word, so "show Scylla" also matches
		// "Scylla(Clone)". The sprite column is "-" unless a SpriteRenderer is present, enabled
		// and holds a sprite.
		if (words.Length > 1 && words[0] == "show") {
			foreach (var o in Host.objects) {
				var r = o.GetComponent<SpriteRenderer>();
				if (o.activeSelf && o.name.StartsWith(words[1])) {
					Host.output.Add($"{o.name} {o.transform.position.x:F2} {o.transform.position.y:F2} {(r && r.enabled && r.sprite ? r.sprite.name : "-")}");
				}
			}
		} else if (words.Length > 1 && words[0] == "call") {
			Host.Call(words[1], words.Length > 2 ? words[2] : null);
		} else {
			// A leading integer repeats the frame, and i then starts past the count. For example,
			// "50 D W" plays 50 frames holding D and W.
			int frames = 1, i = 0;
			if (words.Length > 0 && int.TryParse(words[0], out int n)) {
				frames = n;
				i = 1;
			}
			var keys = new HashSet<KeyCode>();
			for (; i < words.Length; i++) {
				if (words[i] == "mouse") {
					// "mouse" takes the next two words as screen x and y. Input.mousePosition is
					// static, so the position stays for later lines.
					Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]));
				} else {
					keys.Add(Enum.Parse<KeyCode>(words[i]));
				}
			}
			// The same set is held every frame, so GetKeyDown is true only on the line's first
			// frame. It is not true even then if the last frame played held that key.
			for (int k = 0; k < frames && !Host.quit; k++) {
				Host.Frame(keys);
			}
		}
		return Printed();
	}

	/// <summary>
	/// Host.output is cleared but Host.gui is not, so the last OnGUI's labels and textures follow
	/// every printout until the next frame redraws them.
	/// </summary>
	static List<string> Printed() {
		var lines = new List<string>(Host.output);
		lines.AddRange(Host.gui);
		Host.output.Clear();
		return lines;
	}

	/// <summary>
	/// Every scene gets a camera first. Index 0 is the menu and 1 the ship run. Any other index
	/// gets the hero and food at (-3, 0), with 2 the island and the rest the cave.
	/// </summary>
	static void Build(int level) {
		var cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CamFollow>();
		if (level == 0) {
			var menu = new GameObject("Menu");
			menu.AddComponent<ChangeLevel>();
			var bam = menu.AddComponent<AudioSource>();
			bam.clip = Clip("bam");
			menu.AddComponent<Sounds>().bam = bam;
			menu.AddComponent<GUIStuff>();
		} else if (level == 1) {
			Splashy();
		} else {
			var hero = Hero();
			if (level == 2) {
				Island();
			} else {
				Cave(hero);
			}
			Make("Food", -3, 0, "Food", 1, 1);
		}
	}

	static GameObject Hero() {
		var hero = Make("Player", 0, 0, "Player", 1, 1, false);
		// Host divides velocity each frame by 1 + drag × deltaTime, here 1 + 10 × 0.02 = 1.2.
		hero.AddComponent<Rigidbody2D>().drag = 10;
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<AudioSource>().clip = Clip("eat");
		var move = hero.AddComponent<TopMove>();
		// These fields point at the prefab. Instantiate repoints fields that name the original to
		// the copy, so each shot arrow refers to itself.
		move.arrow = Thrown("Arrow", "Untagged", 0.5f);
		var arrow = move.arrow.AddComponent<ArrowBehavior>();
		arrow.me = move.arrow;
		arrow.hit = Clip("hit");
		var after = move.arrow.AddComponent<DestroyAfter>();
		after.self = move.arrow;
		after.time = 2;
		move.thwip = Clip("thwip");
		move.step = Clip("step");
		move.ooh = Clip("ooh");
		move.normalSprite = new Sprite { name = "normal" };
		move.superSprite = new Sprite { name = "super" };
		move.scroll = Picture("scroll");
		move.retryThing = Picture("retryThing");
		move.died = Picture("died");
		move.bossDiedThing = Picture("bossDiedThing");
		hero.AddComponent<IsTriggered>();
		return hero;
	}

	static void Cave(GameObject hero) {
		hero.GetComponent<TopMove>().wallThing = Make("Wall", 0, -10, "Wall", 40, 1, false);
		Make("Cyclops", 12, 0, "Enemy", 2, 2, false).AddComponent<CyclopsAI>().playerTarget = hero;
		// A 16-wide trigger at x 12 overlaps the 1-wide hero while the hero's x lies between 3.5
		// and 20.5, so x 6 is inside and the origin is not.
		var range = Make("CyclopsRange", 12, 0, "Ignore", 16, 16);
		var throws = range.AddComponent<CyclopsAILong>();
		throws.playerTarget = hero;
		throws.sheepie = Thrown("Sheep", "Projectile", 1);
		throws.sheepie.GetComponent<AudioSource>().clip = Clip("thud");
		throws.sheepie.AddComponent<SheepProj>().baa = Clip("baa");
		throws.speed = 5;
		var reveal = range.AddComponent<RevealRange>();
		reveal.visualRange = Make("Range", 12, 0);
		reveal.visualRange.SetActive(false);
		range.AddComponent<RevealBossHealth>();
		Make("Exit", -8, 0, "Untagged", 1, 4).AddComponent<ChangeLevel>();
		Make("Bounds", 0, 0, "Untagged", 200, 200).AddComponent<DestroyWhenOut>();
	}

	static void Island() {
		Make("EasterEgg", 0, 5, "Untagged", 2, 2).AddComponent<EasterEggs>();
		Make("Mud", 0, -5, "Untagged", 2, 2).AddComponent<SlowBounds>();
		Make("CaveDoor", 171, 0, "Untagged", 1, 4).AddComponent<ChangeLevel>();
		Make("CaveMouth", -10, 0, "Untagged", 1, 4).AddComponent<ChangeToCave>();
		var ram = Make("Ram", 5, -10);
		ram.AddComponent<SpriteRenderer>();
		ram.AddComponent<WanderAI>();
		var flip = ram.AddComponent<SwitchSprites>();
		flip.s1 = new Sprite { name = "s1" };
		flip.s2 = new Sprite { name = "s2" };
		Make("Tile", 0, 0).AddComponent<TileThing>();
	}

	static void Splashy() {
		var ship = Make("Ship", 0, 0, "Player", 1, 2, false);
		ship.AddComponent<Rigidbody2D>().drag = 2;
		ship.AddComponent<ShipMovement>().speed = 10;
		// Generator starts inactive, and Host wakes and updates only active objects, so Generate
		// gets no Awake or Update until it is switched on.
		var start = Make("Starter", 0, 0).AddComponent<StartGame>();
		start.theEmpty = Make("Intro", 0, 0);
		start.space = Make("Space", 0, 0);
		start.generator = Make("Generator", 0, 0);
		start.generator.SetActive(false);
		var scylla = Make("Scylla", 0, 0, "Untagged", 2, 2);
		// Taken out of the scene as soon as it is made, Scylla is the prefab that Generate copies,
		// and each copy keeps its own StopOnCollide.
		Host.objects.Remove(scylla);
		start.generator.AddComponent<Generate>().monsters = Stop(scylla, "s");
		Stop(Make("Charybdis", 6, 300, "Untagged", 4, 4), "c");
		Stop(Make("Rocks", -8, 500, "Untagged", 1, 1200), "w");
		Stop(Make("Rocks", 8, 500, "Untagged", 1, 1200), "w");
		Stop(Make("Finish", 0, 1000, "Untagged", 20, 1), "f");
	}

	static GameObject Stop(GameObject end, string monsterName) {
		var stop = end.AddComponent<StopOnCollide>();
		stop.monsterName = monsterName;
		stop.scroll = Picture("scroll");
		stop.wallDeath = Picture("wallDeath");
		stop.scyllaDeath = Picture("scyllaDeath");
		stop.charibdisDeath = Picture("charibdisDeath");
		stop.finishThing = Picture("finishThing");
		stop.retryThing = Picture("retryThing");
		return end;
	}

	/// <summary>
	/// A prefab that flies: it stands outside the scene until it is copied.
	/// </summary>
	static GameObject Thrown(string name, string tag, float size) {
		var thrown = Make(name, 0, 0, tag, size, size);
		// The GameObject constructor put it in Host.objects. Once removed, it gets no messages or
		// physics and Find misses it, so only Instantiate copies act.
		Host.objects.Remove(thrown);
		thrown.AddComponent<Rigidbody2D>();
		thrown.AddComponent<SpriteRenderer>();
		thrown.AddComponent<AudioSource>();
		return thrown;
	}

	/// <summary>
	/// A width of 0 means no collider, and height counts only with a width. Colliders are triggers
	/// unless trigger is false.
	/// </summary>
	static GameObject Make(string name, float x, float y, string tag = "Untagged", float width = 0, float height = 0, bool trigger = true) {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y);
		if (width > 0) {
			var box = o.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, height);
			box.isTrigger = trigger;
		}
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static Texture2D Picture(string name) => new Texture2D { name = name };
}
