// Stand-in of the Unity engine: the components the scripts use; sounds are printed.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Screen points are pixels from the bottom left of the 1280x720 screen.
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine("sound " + gameObject.name); }
	}

	public class CharacterController : Component
	{
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			velocity = motion / Time.deltaTime;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// The game camera shows x -16..16 and y -9..9 on the 1280x720 screen.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { GameObject o = GameObject.FindWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); }
		}

		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3((p.x + 16f) * 40f, (p.y + 9f) * 40f, p.z); }
	}
}
