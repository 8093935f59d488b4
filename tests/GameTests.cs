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
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		Console.SetOut(printed);
	}

	private int Printed(string line)
	{
		return printed.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	private static float Alpha(string name)
	{
		return GameObject.Find(name).guiTexture.color.a;
	}

	private static GameObject[] Swimmers()
	{
		return PlayerLoop.objects.Where(o => o.rigidbody2D != null && o.name != "Bubble").ToArray();
	}

	[Fact]
	public void JoystickGivesTheTouchOffsetClampedAndZeroOnRelease()
	{
		Scenes.Load("game");
		Joystick pad = GameObject.FindWithTag("joystick").GetComponent<JoystickCustom>();
		Scenes.Play(1, new Vector2(190f, 115f));
		Assert.Equal(new Vector2(0.5f, -0.25f), pad.position);
		Scenes.Play(1, new Vector2(600f, 140f));
		Assert.Equal(new Vector2(1f, 0f), pad.position);
		Scenes.Play(1);
		Assert.Equal(Vector2.zero, pad.position);
	}
}
