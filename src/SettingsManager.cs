/*
 * Runs a settings screen for choosing a fish and a hand. Saved choices are read from PlayerPrefs
 * keys "pez" and "mano" and highlighted. The highlight is updated whenever the public indices
 * change. When a touch that was over this object's GUITexture ends, the choices are saved and
 * main_menu loads.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SettingsManager : MonoBehaviour
{
	public int FishIndex = 0;
	public int mano = 0;
	private int pez_old;
	private int mano_old;
	private GameObject[] peces;
	private GameObject[] manos;
	private int hover = 0;

	public virtual void Start()
	{
		FishIndex = PlayerPrefs.GetInt("pez", 0);
		mano = PlayerPrefs.GetInt("mano", 0);
		peces = new GameObject[3]
		{
			GameObject.FindWithTag("payaso"),
			GameObject.FindWithTag("mero"),
			GameObject.FindWithTag("tiburon")
		};
		manos = new GameObject[2]
		{
			GameObject.FindWithTag("right"),
			GameObject.FindWithTag("left")
		};
		hover = 0;
		// The old indices are set to -1 so the first highlight calls dim nothing; afterwards they
		// are set to the current selections.
		pez_old = -1;
		mano_old = -1;
		ResaltarMano();
		ResaltarPez();
		pez_old = FishIndex;
		mano_old = mano;
	}

	public virtual void Update()
	{
		if (FishIndex != pez_old)
		{
			ResaltarPez();
			pez_old = FishIndex;
		}
		if (mano != mano_old)
		{
			ResaltarMano();
			mano_old = mano;
		}
		// hover turns 1 while any touch is over the texture and 0 when a touch is elsewhere, so
		// lifting all fingers with hover at 1 counts as a tap.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (gameObject.guiTexture.HitTest(touch.position))
			{
				if (hover == 0)
				{
					hover = 1;
				}
			}
			else if (hover == 1)
			{
				hover = 0;
			}
		}
		if (Input.touchCount == 0 && hover == 1)
		{
			hover = 0;
			Guardar();
			Application.LoadLevel("main_menu");
		}
	}

	public virtual void Guardar()
	{
		PlayerPrefs.SetInt("pez", FishIndex);
		PlayerPrefs.SetInt("mano", mano);
	}

	public virtual void ResaltarPez()
	{
		Vector3 vector = default(Vector3);
		// Highlighting sets alpha to 1 and scales by 1.1, while the previous item is dimmed to 0.2
		// and divided by 1.1 to restore its size. FishIndex must be 0 to 2.
		Color color = peces[FishIndex].guiTexture.color;
		color.a = 1f;
		peces[FishIndex].guiTexture.color = color;
		vector = peces[FishIndex].transform.localScale;
		peces[FishIndex].transform.localScale = vector * 1.1f;
		if (pez_old != -1)
		{
			color = peces[pez_old].guiTexture.color;
			color.a = 0.2f;
			peces[pez_old].guiTexture.color = color;
			vector = peces[pez_old].transform.localScale;
			peces[pez_old].transform.localScale = vector / 1.1f;
		}
	}

	public virtual void ResaltarMano()
	{
		Vector3 vector = default(Vector3);
		// mano must be 0 or 1.
		Color color = manos[mano].guiTexture.color;
		color.a = 1f;
		manos[mano].guiTexture.color = color;
		vector = manos[mano].transform.localScale;
		manos[mano].transform.localScale = vector * 1.1f;
		if (mano_old != -1)
		{
			color = manos[mano_old].guiTexture.color;
			color.a = 0.2f;
			manos[mano_old].guiTexture.color = color;
			vector = manos[mano_old].transform.localScale;
			manos[mano_old].transform.localScale = vector / 1.1f;
		}
	}
}
