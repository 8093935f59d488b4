/*
 * Finds the player's collider object by tag when the scene starts, resets the time scale to normal
 * speed, and shows the stored endless-mode record in the object tagged "best".
 */
using UnityEngine;

[System.Serializable]
public class NivelManager : MonoBehaviour
{
	private GameObject jugador;
	public int nivel = 1;

	public Sprite FishSprite0;
	public Sprite FishSprite1;
	public Sprite FishSprite2;
	public Sprite FishSprite3;
	public Sprite FishSprite4;
	public Sprite FishSprite5;

	private GameObject best;
	public int LevelIndex = 1;
	private float max_scale = 1.0f;
	
	// Use this for initialization
	public virtual void Start()
	{
		jugador = GameObject.FindWithTag("FishCollider");
		Time.timeScale = 1f;
		best = GameObject.FindWithTag("best");
		// A record that was never saved reads as 0.
		best.guiText.text = PlayerPrefs.GetInt("Endless Record", 0).ToString();
	}
}
