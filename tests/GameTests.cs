using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene through the start's scene code and plays frames of touches.
public class GameTests
{
	private readonly StringWriter printed = new StringWriter();

	public GameTests()
	{
		// The fresh temp file keeps one test's saved values out of the next. Setting the path also
		// drops any cached values.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		Console.SetOut(printed);
	}

	private int Printed(string line)
	{
		// Lines are trimmed before comparing, so a trailing carriage return does not spoil a
		// match.
		return printed.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	private static float Alpha(string name)
	{
		return GameObject.Find(name).guiTexture.color.a;
	}

	private static GameObject[] Swimmers()
	{
		// Swimmer prefabs were removed from the live list by Register, so this list holds only
		// spawned clones.
		return PlayerLoop.objects.Where(o => o.rigidbody2D != null && o.name != "Bubble").ToArray();
	}

	[Fact]
	public void JoystickGivesTheTouchOffsetClampedAndZeroOnRelease()
	{
		Scenes.Load("game");
		Joystick pad = GameObject.FindWithTag("joystick").GetComponent<JoystickCustom>();
		Scenes.Play(1, new Vector2(190f, 115f));
		Assert.Equal(new Vector2(0.5f, -0.25f), pad.position);
		// (600 - 140) / 100 = 4.6 is clamped to 1. The touch keeps the pad even though it is now
		// outside it, because its fingerId still matches.
		Scenes.Play(1, new Vector2(600f, 140f));
		Assert.Equal(new Vector2(1f, 0f), pad.position);
		Scenes.Play(1);
		Assert.Equal(Vector2.zero, pad.position);
	}

	[Fact]
	public void SplashFadesInThenLeavesOnATouchReleasedAfterTheFade()
	{
		Scenes.Load("splash");
		Scenes.Play(50, new Vector2(640f, 360f));
		Scenes.Play(49);
		Assert.True(Alpha("Splash") < 1f);
		Scenes.Play(10);
		Assert.InRange(Alpha("Splash"), 1f, 1.01f);
		Assert.Null(Application.requestedLevel);
		// main_menu is not among Scenes.names. The frame that requests it therefore makes Play
		// return false instead of loading.
		Assert.True(Scenes.Play(1, new Vector2(640f, 360f)));
		Assert.False(Scenes.Play(1));
		Assert.Equal("main_menu", Application.requestedLevel);
	}

	[Fact]
	public void SettingsHighlightTheSavedChoicesMoveOnATapAndSaveOnBack()
	{
		// These are saved before the load so that the choosers find them when they start.
		PlayerPrefs.SetInt("pez", 2);
		PlayerPrefs.SetInt("mano", 1);
		Scenes.Load("settings");
		Scenes.Play(1);
		Assert.Equal(new[] { 0.2f, 0.2f, 1f, 0.2f, 1f }, new[] { "Payaso", "Mero", "Tiburon", "Right", "Left" }.Select(Alpha));
		// (640,475) falls inside Mero's button.
		Scenes.Play(1, new Vector2(640f, 475f));
		Scenes.Play(2);
		Assert.Equal(1f, Alpha("Mero"));
		Assert.Equal(1.1f, GameObject.Find("Mero").transform.localScale.x, 4);
		Assert.Equal(0.2f, Alpha("Tiburon"));
		Assert.Equal(1f, GameObject.Find("Tiburon").transform.localScale.x, 4);
		// (140,90) falls inside the Back button at 40..240 by 40..140.
		Scenes.Play(1, new Vector2(140f, 90f));
		Assert.False(Scenes.Play(1));
		Assert.Equal("main_menu", Application.requestedLevel);
		// Reassigning the path discards the cache, so GetInt has to reread the file. This proves
		// the values were written to disk.
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(1, PlayerPrefs.GetInt("pez", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("mano", -1));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheJoystickSwimsAndTurnsTheFishWhichSlowsWhenLetGoAndStaysInBounds(bool plainVariant)
	{
		Scenes.Load("game");
		GameObject fish = GameObject.FindWithTag("Fish");
		if (plainVariant)
		{
			// Frame calls Update only on enabled behaviours, so from here on only
			// BasicPlayerController moves the fish.
			fish.GetComponent<PlayerController>().enabled = false;
			fish.AddComponent<BasicPlayerController>().moveTouchPad = GameObject.FindWithTag("joystick").GetComponent<Joystick>();
		}
		Scenes.Play(30, new Vector2(230f, 140f));
		Assert.True(fish.transform.position.x > 0f && fish.transform.localScale.x > 0f);
		Scenes.Play(60, new Vector2(50f, 140f));
		Assert.True(fish.transform.localScale.x < 0f);
		float speed = fish.GetComponent<CharacterController>().velocity.x;
		Scenes.Play(10);
		// The speed is negative here. If it were -10, for example, the range would be -9 to -5,
		// meaning the fish has kept between half and nine tenths of its speed.
		Assert.InRange(fish.GetComponent<CharacterController>().velocity.x, speed * 0.9f, speed * 0.5f);
		// The touch (50,230) reads (-0.9, 0.9) on the pad. After ten seconds up and to the left,
		// the fish must sit at the camera's top left corner.
		Scenes.Play(600, new Vector2(50f, 230f));
		Assert.InRange(fish.transform.position.x, -16f, -15.5f);
		Assert.InRange(fish.transform.position.y, 8.5f, 9f);
	}

	[Fact]
	public void OtherFishSwimInAfterThreeSecondsFromEitherSideOfTheLevelsKinds()
	{
		Scenes.Load("game");
		// 179 frames is just under three seconds at 1/60 s a frame.
		Scenes.Play(179);
		Assert.Empty(Swimmers());
		Scenes.Play(1200);
		Assert.NotEmpty(Swimmers());
		string spawns = printed.ToString();
		foreach (GameObject fish in Swimmers())
		{
			float speed = fish.rigidbody2D.velocity.x;
			Assert.InRange(Math.Abs(speed), 1.5f, 4f);
			Assert.Equal(speed < 0f, fish.transform.localScale.x < 0f);
			// Spawn lines print positions to two decimals. Fish moving left must have appeared at
			// x 24, and fish moving right at x -24, both beyond the camera's ±16.
			Assert.Contains("spawn " + fish.name + " at (" + (speed < 0f ? "24.00, " : "-24.00, "), spawns);
			Assert.Equal(fish.transform.localScale.y >= 0.5f ? "Payaso" : "Lisa", fish.name);
		}
	}

	[Fact]
	public void AtEachSizeLimitTheFishBecomesTheNextSpeciesAndTheSpawnerFollowsTheLevel()
	{
		Scenes.Load("game");
		Scenes.Play(1);
		NivelManagerV2 niveles = GameObject.FindWithTag("MainCamera").GetComponent<NivelManagerV2>();
		// Scaling the live collider to 1 is expected to swap it for the next species on the
		// following frame.
		GameObject.FindWithTag("FishCollider").transform.localScale = new Vector3(1f, 1f, 1f);
		Scenes.Play(1);
		GameObject player = GameObject.FindWithTag("FishCollider");
		Assert.Equal("CirujanoCollider", player.name);
		Assert.Equal("Fish", player.transform.parent.gameObject.name);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1f), player.transform.localScale);
		Assert.Equal(2, niveles.LevelIndex);
		Assert.Equal(1, Printed("sound Main Camera"));
		// A scale of 1.1 must not change the level a second time.
		player.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		Scenes.Play(1);
		Assert.Equal(2, niveles.LevelIndex);
		Scenes.Play(1200);
		foreach (GameObject fish in Swimmers())
		{
			Assert.Contains(fish.name, fish.transform.localScale.y >= 1.1f ? new[] { "Cirujano" } : new[] { "Lisa", "Payaso" });
		}
		// Five growths at 1.75 are expected to bring the sequence back to PayasoCollider and level
		// 1.
		for (int growth = 2; growth <= 6; growth++)
		{
			GameObject.FindWithTag("FishCollider").transform.localScale = new Vector3(1.75f, 1.75f, 1f);
			Scenes.Play(1);
		}
		Assert.Equal("PayasoCollider", GameObject.FindWithTag("FishCollider").name);
		Assert.Equal(1, niveles.LevelIndex);
	}

	[Fact]
	public void BestShowsTheSavedRecordOrZero()
	{
		Scenes.Load("game");
		Scenes.Play(1);
		Assert.Equal("0", GameObject.FindWithTag("best").guiText.text);
		PlayerPrefs.SetInt("Endless Record", 42);
		// Loading clears the scene but not the cached prefs, so 42 is still read.
		Scenes.Load("game");
		Scenes.Play(1);
		Assert.Equal("42", GameObject.FindWithTag("best").guiText.text);
		GameObject.FindWithTag("best").guiText.text = "";
		// The cleared text must be refilled with the saved record when the added NivelManager runs
		// on its first frame.
		new GameObject("Nivel").AddComponent<NivelManager>();
		Scenes.Play(1);
		Assert.Equal("42", GameObject.FindWithTag("best").guiText.text);
	}

	[Fact]
	public void TwoTouchReadingsPlayTheSwimSoundOnce()
	{
		Scenes.Load("game");
		Scenes.Play(2, new Vector2(640f, 650f));
		Assert.Equal(1, Printed("sound Fish"));
	}

	[Fact]
	public void ATouchWithin70PixelsPopsABubbleAndARisenOneIsRemoved()
	{
		Scenes.Load("game");
		GameObject[] bubbles = PlayerLoop.objects.Where(o => o.name == "Bubble").ToArray();
		bubbles[0].rigidbody2D.velocity = Vector2.zero;
		// Bubble 0 sits at world (8,-6), which is screen ((8+16)*40, (-6+9)*40) = (960,120). Its
		// velocity is zeroed so it stays there.
		Scenes.Play(1, new Vector2(960f + 70f, 120f + 71f));
		Assert.Equal(0, Printed("sound Bubble"));
		Scenes.Play(1, new Vector2(960f - 70f, 120f + 70f));
		Assert.Equal(1, Printed("sound Bubble"));
		Scenes.Play(4);
		Assert.True(bubbles[0] != null);
		Scenes.Play(3);
		Assert.True(bubbles[0] == null);
		// Moving the second bubble up to y 6 must get it removed within one frame.
		bubbles[1].transform.position = new Vector3(-4f, 6f, 0f);
		Scenes.Play(1);
		Assert.True(bubbles[1] == null);
	}
}
