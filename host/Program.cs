// The start: loads a scene (splash, settings or game) and plays frames of touches read from
// standard input, one line a step: a count of frames, then the touches held during them as x,y
// screen pixels (origin bottom left, 1280x720). At the end it prints the live objects and the
// saved PlayerPrefs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

string scene = args.Length > 0 ? args[0] : "";
if (!Scenes.names.Contains(scene))
{
	Console.Error.WriteLine("usage: dotnet run --project host -- splash|settings|game < touches");
	return 2;
}
Scenes.Load(scene);
string line;
bool playing = true;
while (playing && (line = Console.ReadLine()) != null)
{
	string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (parts.Length == 0)
	{
		continue;
	}
	Vector2[] touches = parts.Skip(1).Select(p => p.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray())
		.Select(xy => new Vector2(xy[0], xy[1])).ToArray();
	playing = Scenes.Play(int.Parse(parts[0]), touches);
}
if (!playing)
{
	Console.WriteLine("ended: " + Application.requestedLevel + " is not among the scenes");
}
foreach (GameObject o in PlayerLoop.objects)
{
	string text = o.name + " [" + o.tag + "] at " + o.transform.position + " scale " + o.transform.localScale;
	if (o.transform.parent != null)
	{
		text += " under " + o.transform.parent.gameObject.name;
	}
	if (o.guiTexture != null)
	{
		text += " alpha " + o.guiTexture.color.a.ToString("0.00", CultureInfo.InvariantCulture);
	}
	if (o.guiText != null)
	{
		text += " text \"" + o.guiText.text + "\"";
	}
	if (o.rigidbody2D != null)
	{
		text += " velocity " + o.rigidbody2D.velocity;
	}
	Console.WriteLine(text);
}
Console.WriteLine("PlayerPrefs " + PlayerPrefs.path + ": " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : "none saved"));
return 0;
