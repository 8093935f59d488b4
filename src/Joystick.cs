using System;
using UnityEngine;

/// <summary>
/// On-screen joystick, on the pad's GUITexture. position (each axis -1 to 1) follows the touch that
/// took the pad, as that touch's offset from the pad's centre over half the pad's size, until the
/// touch ends; it is zero while no touch holds the pad.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
	public Vector2 position = Vector2.zero;
	private int fingerId = -1;

	public virtual void Disable()
	{
		position = Vector2.zero;
		fingerId = -1;
		enabled = false;
	}

	public virtual void Update()
	{
		GUITexture pad = gameObject.guiTexture;
		bool held = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (fingerId == -1 && pad.HitTest(touch.position))
			{
				fingerId = touch.fingerId;
			}
			if (touch.fingerId == fingerId)
			{
				held = true;
				Vector2 centre = pad.pixelInset.center;
				position.x = Mathf.Clamp((touch.position.x - centre.x) / (pad.pixelInset.width / 2f), -1f, 1f);
				position.y = Mathf.Clamp((touch.position.y - centre.y) / (pad.pixelInset.height / 2f), -1f, 1f);
			}
		}
		if (!held)
		{
			fingerId = -1;
			position = Vector2.zero;
		}
	}
}
