using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start's part of Unity: builds the game's scenes from the scripts, as the engine would load
/// them, and plays their frames. Art and sound are blank placeholder objects.
/// </summary>
public static class Scenes
{
	public static readonly string[] names = { "splash", "settings", "game" };

	public static void Load(string name)
	{
		Console.WriteLine("scene " + name);
		PlayerLoop.Clear();
		if (name == "splash")
		{
			// The splash button covers the whole 1280x720 screen, so a touch anywhere on the
			// screen lands on it.
			Button("Splash", "Untagged", 0, 0, 1280, 720).AddComponent<Splash_animation>();
		}
		else if (name == "settings")
		{
			Button("Back", "decididor", 40, 40, 200, 100).AddComponent<SettingsManager>();
			Chooser("Payaso", "payaso", 240, 400, 0, 0);
			// Chooser buttons are 200x150, so Mero covers x 540 to 740 and y 400 to 550.
			Chooser("Mero", "mero", 540, 400, 0, 1);
			Chooser("Tiburon", "tiburon", 840, 400, 0, 2);
			Chooser("Right", "right", 340, 150, 1, 0);
			Chooser("Left", "left", 740, 150, 1, 1);
		}
		else
		{
			Game();
		}
	}

	// Plays frames with the given touches held (x,y screen pixels); false once a level that is
	// not one of the scenes was asked for.
	public static bool Play(int frames, params Vector2[] touches)
	{
		// Each touch's fingerId is its index. A touch given first again in the next call therefore
		// keeps the same finger and keeps any pad it has taken.
		Input.touches = touches.Select((p, i) => new Touch { fingerId = i, position = p }).ToArray();
		for (int n = 0; n < frames; n++)
		{
			PlayerLoop.Frame(1f / 60f);
			string level = Application.requestedLevel;
			// The check runs after every frame. An unknown level ends the run at once without
			// loading, and requestedLevel stays set.
			if (level != null && !names.Contains(level))
			{
				return false;
			}
			if (level != null)
			{
				// Load clears requestedLevel, so the same request does not reload the scene on the
				// next frame. The remaining frames of this call then play in the new scene.
				Load(level);
			}
		}
		return true;
	}

	private static GameObject Make(string name, string tag)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		return o;
	}

	private static GameObject Button(string name, string tag, float x, float y, float width, float height)
	{
		GameObject o = Make(name, tag);
		GUITexture texture = o.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, width, height);
		// Every button starts at alpha 0.2.
		texture.color = new Color(1f, 1f, 1f, 0.2f);
		return o;
	}

	private static void Chooser(string name, string tag, float x, float y, int setting, int valor)
	{
		chooser c = Button(name, tag, x, y, 200, 150).AddComponent<chooser>();
		c.setting = setting;
		c.valor = valor;
	}

	private static void Game()
	{
		// The game's physics setting is not in the scripts; PlayerController adds gravity every frame.
		Physics.gravity = Vector3.zero;
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<NivelManagerV2>();
		Make("Best", "best").AddComponent<GUIText>();
		// The 200x200 pad at (40,40) has its centre at (140,140). A touch at (190,115) reads
		// (50/100, -25/100) = (0.5, -0.25).
		JoystickCustom pad = Button("Joystick", "joystick", 40, 40, 200, 200).AddComponent<JoystickCustom>();
		Make("PlayerSpawn", "Untagged");
		GameObject fish = Make("Fish", "Fish");
		fish.AddComponent<CharacterController>();
		fish.AddComponent<PlayerController>().moveTouchPad = pad;
		fish.AddComponent<AudioSource>();
		fish.AddComponent<SwimPlayer>();
		GameObject player = Make("PayasoCollider", "FishCollider");
		// Both transforms are at the origin, so keeping the world position on parenting leaves the
		// collider's local position at zero.
		player.transform.parent = fish.transform;
		player.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		FishSpawner spawner = Make("FishSpawner", "Untagged").AddComponent<FishSpawner>();
		// These names match the names under which the swimmer prefabs are registered below.
		spawner.lisa = "Lisa";
		spawner.payaso = "Payaso";
		spawner.cirujano = "Cirujano";
		spawner.barracuda = "Barracuda";
		spawner.mero = "Mero";
		spawner.espada = "Espada";
		spawner.tiburon = "Tiburon";
		Bubble(8f, -6f);
		Bubble(-4f, 4f);
		foreach (string kind in new[] { "Payaso", "Cirujano", "Barracuda", "Mero", "Espada", "Tiburon" })
		{
			// Register removes each prefab from the live list. As a result, the only live object
			// tagged FishCollider is the one under Fish, even though a second PayasoCollider is
			// made here.
			Resources.Register(Make(kind + "Collider", "FishCollider"));
		}
		foreach (string kind in new[] { "Lisa", "Payaso", "Cirujano", "Barracuda", "Mero", "Espada", "Tiburon" })
		{
			GameObject swimmer = Make(kind, "Untagged");
			swimmer.AddComponent<Rigidbody2D>();
			Resources.Register(swimmer);
		}
	}

	private static void Bubble(float x, float y)
	{
		GameObject bubble = Make("Bubble", "Untagged");
		bubble.transform.position = new Vector3(x, y, 0f);
		bubble.AddComponent<burbuja>();
		bubble.AddComponent<AudioSource>();
		// A bubble rises 0.25 units a second, which is 1/240 of a unit per frame at 60 frames a
		// second.
		bubble.AddComponent<Rigidbody2D>().velocity = new Vector2(0f, 0.25f);
	}
}
