/*
 * Each frame, watches the vertical scale of the player's collider object. Once it reaches a
 * threshold, the level counters advance and a sound plays. The collider is then replaced by the
 * next of six prefabs loaded from Resources, attached under the object tagged "Fish" and shrunk so
 * it must grow again.
 */
using UnityEngine;

[System.Serializable]
public class NivelManagerV2 : MonoBehaviour
{
	private GameObject jugador;
	public int nivel = 1;

	private GameObject best;
	public int LevelIndex = 1;
	private float max_scale = 1.0f;
	private GameObject jugador_controller;
	
	// Use this for initialization
	public virtual void Start()
	{
		jugador = GameObject.FindWithTag("FishCollider");
		jugador_controller = GameObject.FindWithTag("Fish");
		Time.timeScale = 1f;
		best = GameObject.FindWithTag("best");
		best.guiText.text = PlayerPrefs.GetInt("Endless Record", 0).ToString();
	}
	
	public virtual void Update()
	{
		// Stays null if no object tagged "FishCollider" was found in Start.
		if(jugador != null)
		{
			if (jugador.transform.localScale.y >= max_scale)
			{
				nivel++;
				LevelIndex++;
				// Cycles through 1 to 6: after 6, the count reaches 7 and wraps back to 1.
				if (LevelIndex > 6){
					LevelIndex = 1;
				}
				// The threshold steps 1.0, 1.25, 1.5, 1.75 and then stays at 1.75, because 1.75
				// fails this test.
				if (max_scale <= 1.5f)
				{
					max_scale += 0.25f;
				}
				audio.Play();
				Destroy(jugador);

				switch(LevelIndex){
					case 1:
						jugador = (GameObject) Instantiate(
						             Resources.Load("PayasoCollider", typeof(GameObject)),
						             jugador_controller.transform.position, Quaternion.identity);
						break;
					case 2:
						jugador = (GameObject) Instantiate(
						Resources.Load("CirujanoCollider", typeof(GameObject)),
						jugador_controller.transform.position, Quaternion.identity);
						break;
					case 3:
						jugador = (GameObject) Instantiate(
						Resources.Load("BarracudaCollider", typeof(GameObject)),
						jugador_controller.transform.position, Quaternion.identity);
						break;
					case 4:
						jugador = (GameObject) Instantiate(
						Resources.Load("MeroCollider", typeof(GameObject)),
						jugador_controller.transform.position, Quaternion.identity);
						break;
					case 5:
						jugador = (GameObject) Instantiate(
						Resources.Load("EspadaCollider", typeof(GameObject)),
						jugador_controller.transform.position, Quaternion.identity);
						break;
					case 6:
						jugador = (GameObject) Instantiate(
						Resources.Load("TiburonCollider", typeof(GameObject)),
						jugador_controller.transform.position, Quaternion.identity);
						break;
				}


				// Parenting to the "Fish" object makes the new collider follow it; its position is
				// the parent's position at spawn time.
				jugador.transform.parent = jugador_controller.transform;
				
				// Only x and y are set to 0.5, and z keeps the prefab's value, so y starts below
				// any threshold again.
				Vector3 scale = jugador.transform.localScale;
				scale.x = 0.5f;
				jugador.transform.localScale = scale;
				scale = jugador.transform.localScale;
				scale.y = 0.5f;
				jugador.transform.localScale = scale;


			}
		}
		
	}
}
