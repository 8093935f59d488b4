/*
 * Fades this GUITexture in from transparent, then waits for a touch to end and loads main_menu.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Splash_animation : MonoBehaviour
{
	public float step = 0.01f;
	private float timer;
	private float opacity;
	private int max;
	private int touch;

	public virtual void Start()
	{
		Color color = gameObject.guiTexture.color;
		color.a = 0f;
		gameObject.guiTexture.color = color;
		touch = 0;
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;
		if (max == 0)
		{
			// Alpha rises by 0.01 at most once per frame each time timer reaches step, so a full
			// fade takes at least 100 frames.
			if (!(timer < step))
			{
				timer = 0f;
				if (!(opacity >= 1f))
				{
					opacity += 0.01f;
				}
				else
				{
					max = 1;
				}
				Color color = gameObject.guiTexture.color;
				color.a = opacity;
				gameObject.guiTexture.color = color;
			}
		}
		else
		{
			if (Input.touchCount > 0)
			{
				touch = 1;
			}
			else if (touch == 1)
			{
				Application.LoadLevel("main_menu");
			}
		}
	}
}
