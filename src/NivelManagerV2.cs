/*
 * Drives a touch-controlled player and spawns fish around it. PlayerController and
 * BasicPlayerController read a joystick each frame and build a velocity on top of the
 * CharacterController's current velocity. They flip the sprite when the direction changes and damp
 * any axis without input. They then add gravity, convert the result to a per-frame displacement
 * and keep the player inside a local box before calling Move. FishSpawner polls the level index
 * from NivelManagerV2 on the main camera, uses it to ease its difficulty threshold and choose fish
 * kinds, and on a randomized timer instantiates a Resources prefab at a screen edge with a
 * horizontal velocity.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
	public JoystickCustom moveTouchPad;
	public float acceleration = 0.4f;
	public float maxSpeed = 6f;
	private bool facingRight = true;
	private Transform thisTransform;
	private CharacterController character;
	private bool canJump = true;
	public Vector3 movement = Vector3.zero;
	/// <summary>
	/// Bit flags rebuilt every frame: 1 means vertical input is zero, 2 means horizontal input is
	/// zero, so 3 means the pad is fully idle.
	/// </summary>
	private int breaking;
	private GUITexture joystick;

	public virtual void Start()
	{
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
		// The joystick's GUITexture, found by tag, is hit-tested against touches to tell whether
		// the pad is still held.
		joystick = (GUITexture)GameObject.FindWithTag("joystick").GetComponent(typeof(GUITexture));
		GameObject playerSpawn = GameObject.Find("PlayerSpawn");
		if (playerSpawn)
		{
			thisTransform.position = playerSpawn.transform.position;
		}
	}

	public virtual void OnEndGame()
	{
		moveTouchPad.Disable();
		enabled = false;
	}

	public virtual void Flip()
	{
		facingRight = !facingRight;
		Vector3 localScale = this.transform.localScale;
		localScale.x *= -1f;
		this.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		// Starting from the controller's real velocity lets acceleration accumulate across frames.
		movement = character.velocity;
		// Positive input accelerates only while below maxSpeed. If the sprite faced the other way,
		// it flips and the push is added again, so reversing gets double. With acceleration 0.4
		// and input 1, that is +0.4, or +0.8 on a flip.
		if (!(moveTouchPad.position.x <= 0f) && !(movement.x >= maxSpeed))
		{
			movement.x += acceleration * moveTouchPad.position.x;
			if (!facingRight)
			{
				Flip();
				movement.x += acceleration * moveTouchPad.position.x;
			}
		}
		else if (!(movement.x <= 0f - maxSpeed) && !(moveTouchPad.position.x >= 0f))
		{
			movement.x += acceleration * moveTouchPad.position.x;
			if (facingRight)
			{
				Flip();
				movement.x += acceleration * moveTouchPad.position.x;
			}
		}
		if (moveTouchPad.position.y != 0f)
		{
			// Input opposing the current vertical velocity brakes at twice the acceleration,
			// regardless of maxSpeed. Otherwise speed grows only while it stays within plus or
			// minus maxSpeed. For example, y 3 with input -0.5 gives 3 - 2*0.4*0.5 = 2.6.
			if ((!(movement.y <= 0f) && moveTouchPad.position.y < 0f) || (!(movement.y >= 0f) && !(moveTouchPad.position.y <= 0f)))
			{
				movement.y += 2f * acceleration * moveTouchPad.position.y;
			}
			else if (!(movement.y >= maxSpeed) && !(movement.y <= 0f - maxSpeed))
			{
				movement.y += acceleration * moveTouchPad.position.y;
			}
		}
		breaking = 0;
		if (moveTouchPad.position.y == 0f)
		{
			// The damping factor is 1 - acceleration/10, which is 0.96 with the default 0.4.
			movement.y *= 1f - acceleration / 10f;
			breaking++;
		}
		if (moveTouchPad.position.x == 0f)
		{
			movement.x *= 1f - acceleration / 10f;
			breaking += 2;
		}
		// If an axis still reports input but no touch is on the joystick texture, the remaining
		// axes are damped too. A value of 0 damps both axes, 1 (y already damped) damps x, and 2
		// damps y.
		if (breaking < 3)
		{
			bool released = true;
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (joystick.HitTest(touch.position))
				{
					released = false;
				}
			}
			if (released)
			{
				if (breaking == 0)
				{
					movement.x *= 1f - acceleration / 10f;
					movement.y *= 1f - acceleration / 10f;
				}
				else if (breaking == 1)
				{
					movement.x *= 1f - acceleration / 10f;
				}
				else
				{
					movement.y *= 1f - acceleration / 10f;
				}
			}
		}
		// Gravity is added to the velocity, and scaling by deltaTime turns the velocity into this
		// frame's displacement for Move.
		movement += Physics.gravity;
		movement *= Time.deltaTime;
		// An axis is zeroed for this frame if the next local position would pass plus or minus 16
		// horizontally or plus or minus 9 vertically.
		if (character.transform.localPosition.x + movement.x < -16f || !(character.transform.localPosition.x + movement.x <= 16f))
		{
			movement.x = 0f;
		}
		if (character.transform.localPosition.y + movement.y < -9f || !(character.transform.localPosition.y + movement.y <= 9f))
		{
			movement.y = 0f;
		}
		character.Move(movement);
	}
}
/// <summary>
/// Same steering as PlayerController, but idle axes are damped only when their input is exactly
/// zero, with no check for a released touch.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class BasicPlayerController : MonoBehaviour
{
	public Joystick moveTouchPad;
	public float acceleration = 0.4f;
	public float maxSpeed = 6f;
	private bool facingRight = true;
	private Transform thisTransform;
	private CharacterController character;
	private bool canJump = true;
	public Vector3 movement = Vector3.zero;

	public virtual void Start()
	{
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
		GameObject playerSpawn = GameObject.Find("PlayerSpawn");
		if (playerSpawn)
		{
			thisTransform.position = playerSpawn.transform.position;
		}
	}

	public virtual void OnEndGame()
	{
		moveTouchPad.Disable();
		enabled = false;
	}

	public virtual void Flip()
	{
		facingRight = !facingRight;
		Vector3 localScale = this.transform.localScale;
		localScale.x *= -1f;
		this.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		movement = character.velocity;
		if (!(moveTouchPad.position.x <= 0f) && !(movement.x >= maxSpeed))
		{
			movement.x += acceleration * moveTouchPad.position.x;
			if (!facingRight)
			{
				Flip();
				movement.x += acceleration * moveTouchPad.position.x;
			}
		}
		else if (!(movement.x <= 0f - maxSpeed) && !(moveTouchPad.position.x >= 0f))
		{
			movement.x += acceleration * moveTouchPad.position.x;
			if (facingRight)
			{
				Flip();
				movement.x += acceleration * moveTouchPad.position.x;
			}
		}
		if (moveTouchPad.position.y != 0f)
		{
			if ((!(movement.y <= 0f) && moveTouchPad.position.y < 0f) || (!(movement.y >= 0f) && !(moveTouchPad.position.y <= 0f)))
			{
				movement.y += 2f * acceleration * moveTouchPad.position.y;
			}
			else if (!(movement.y >= maxSpeed) && !(movement.y <= 0f - maxSpeed))
			{
				movement.y += acceleration * moveTouchPad.position.y;
			}
		}
		if (moveTouchPad.position.y == 0f)
		{
			movement.y *= 1f - acceleration / 10f;
		}
		if (moveTouchPad.position.x == 0f)
		{
			movement.x *= 1f - acceleration / 10f;
		}
		movement += Physics.gravity;
		movement *= Time.deltaTime;
		if (character.transform.localPosition.x + movement.x < -16f || !(character.transform.localPosition.x + movement.x <= 16f))
		{
			movement.x = 0f;
		}
		if (character.transform.localPosition.y + movement.y < -9f || !(character.transform.localPosition.y + movement.y <= 9f))
		{
			movement.y = 0f;
		}
		character.Move(movement);
	}
}
[Serializable]
public class FishSpawner : MonoBehaviour
{
	public float spawn_time_min = 0.6f;
	public float spawn_time_max = 2f;
	/// <summary>
	/// An int, so the random float from Fix_Spawn is truncated; the defaults 0.6 to 2 mostly give 0
	/// or 1 seconds.
	/// </summary>
	private int spawn_time = 2;
	private GameObject player;
	private Vector3 spawn_position;
	/// <summary>
	/// Starting at -3 delays the first spawn by about three seconds plus spawn_time.
	/// </summary>
	private float timer = -3f;
	private float velocidad = 1f;
	private float signo;
	private float playerScale;
	private int nivel = 1;
	private GameObject camara;
	public string lisa;
	public string payaso;
	public string cirujano;
	public string barracuda;
	public string mero;
	public string espada;
	public string tiburon;
	/// <summary>
	/// Compared against a random value in 1 to 2; the lower it is, the more often large fish
	/// appear.
	/// </summary>
	private float dificultad;

	public virtual void Start()
	{
		player = GameObject.FindWithTag("FishCollider");
		camara = GameObject.FindWithTag("MainCamera");
		dificultad = 1.8f;
		Fix_Spawn();
	}

	public virtual void Update()
	{
		// Each change of level index lowers dificultad by 0.1 until it falls below 1.6.
		int level = ((NivelManagerV2)camara.GetComponent(typeof(NivelManagerV2))).LevelIndex;
		if (nivel != level)
		{
			nivel = level;
			if (!(dificultad < 1.6f))
			{
				dificultad -= 0.1f;
			}
		}
		timer += Time.deltaTime;
		if (!(timer <= spawn_time))
		{
			// If the player is missing, the lookup is retried and the timer is not reset, so
			// spawning is attempted again next frame.
			if (player != null)
			{
				Spawn();
				timer = 0f;
				Fix_Spawn();
			}
			else
			{
				player = GameObject.FindWithTag("FishCollider");
			}
		}
	}

	public virtual void Spawn()
	{
		// When a random value in 1 to 2 exceeds dificultad, the fish is 1 to 2.2 times the
		// player's y scale; otherwise it is 0.2 to 1 times. At dificultad 1.8, the larger range
		// comes up about 20% of the time.
		float size = ((!(UnityEngine.Random.Range(1f, 2f) > dificultad)) ? (UnityEngine.Random.Range(0.2f, 1f) * player.transform.localScale.y) : (UnityEngine.Random.Range(1f, 2.2f) * player.transform.localScale.y));
		int kind;
		string prefab = null;
		if (!(size <= 2.75f))
		{
			size = 2.75f;
		}
		// Fish smaller than the player take a random kind below the current level, and others take
		// the level's own kind. Kinds 0 to 6 map in order to the seven prefab path fields.
		if (!(size >= player.transform.localScale.y))
		{
			kind = UnityEngine.Random.Range(0, nivel);
		}
		else
		{
			kind = nivel;
		}
		if (kind == 0)
		{
			prefab = lisa;
		}
		else if (kind == 1)
		{
			prefab = payaso;
		}
		else if (kind == 2)
		{
			prefab = cirujano;
		}
		else if (kind == 3)
		{
			prefab = barracuda;
		}
		else if (kind == 4)
		{
			prefab = mero;
		}
		else if (kind == 5)
		{
			prefab = espada;
		}
		else if (kind == 6)
		{
			prefab = tiburon;
		}
		GameObject fish = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefab), spawn_position, Quaternion.identity);
		// The spawner's own scale times size, mirrored on x when signo is negative so the sprite
		// matches its leftward velocity.
		Vector3 localScale = this.transform.localScale * size;
		if (!(signo >= 0f))
		{
			localScale.x *= -1f;
		}
		fish.transform.localScale = localScale;
		fish.rigidbody2D.velocity = new Vector2(velocidad, 0f);
	}

	public virtual void Fix_Spawn()
	{
		// Prepares the next spawn: a speed of 1.5 to 4, where a negative signo makes the fish
		// enter from x = 24 moving left, and a positive one from x = -24 moving right.
		velocidad = UnityEngine.Random.Range(1.5f, 4f);
		signo = UnityEngine.Random.Range(-1f, 1f);
		if (!(signo >= 0f))
		{
			velocidad = 0f - velocidad;
		}
		int x = 24;
		if (!(signo <= 0f))
		{
			x = -24;
		}
		// Height is random within plus or minus 8.6.
		spawn_position = new Vector3(x, UnityEngine.Random.Range(-8.6f, 8.6f), 0f);
		spawn_time = (int)UnityEngine.Random.Range(spawn_time_min, spawn_time_max);
	}
}
[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = new Vector2(100f, 100f);
}
