/*
 * Tracks a character's stamina and switches it between an animated state and a ragdoll state.
 * Damage arrives through TakeDamage, which lowers stamina and refreshes the CharUI bar. Each frame
 * Update checks the value: at zero or below it calls StaminaNull, which turns on ragdoll physics,
 * drops the ball through GrappleThrow and advances the unconscious timer. Once that timer reaches
 * its maximum, stamina is refilled to exactly staminaMax, so the next Update calls StaminaFull and
 * restores the animated body. Awake must fill the component references before Start runs
 * StaminaFull.
 */
using UnityEngine;

public class CharStat : MonoBehaviour {

	public bool playerTeam;

	public Transform startPosition;

	public Animator anim;

	public Collider mainCollider;
	public Collider[] ragdollColliders;

	public Rigidbody mainRB;
	public Rigidbody[] ragdollRB;


	public float staminaCurrent;
	public float staminaMax;

	public float unconsciousCurCD;
	[SerializeField] public float unconsciousMaxCD;

	GameController linkGameController;
	CharUI linkCharUI;
	GrappleThrow linkGrappleThrow;

	private void Awake()
	{
		mainCollider = GetComponent<Collider> ();
		// GetComponentsInChildren also returns components on this object itself, so these arrays
		// include the main collider and rigidbody.
		ragdollColliders = GetComponentsInChildren<Collider> (true);
		mainRB = GetComponent<Rigidbody> ();
		ragdollRB = GetComponentsInChildren<Rigidbody> (true);
		anim = GetComponent<Animator> ();

		linkCharUI = GetComponentInChildren <CharUI> ();
		linkGrappleThrow = GetComponent <GrappleThrow> ();
		linkGameController	= FindObjectOfType <GameController> ();
	}

	// Use this for initialization
	void Start ()
	{
		// Filling stamina first and then calling StaminaFull puts every character in the animated
		// state at the start of play.
		staminaCurrent = staminaMax;
		StaminaFull ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (staminaCurrent <= 0)
		{
			// StaminaNull runs on every frame while stamina stays at or below zero, and those
			// repeated calls are what advance the unconscious timer.
			StaminaNull();
		}
		else
		{
			// This uses exact equality, which holds after recovery because recovery assigns
			// staminaMax directly.
			if (staminaCurrent == staminaMax)
			{
				StaminaFull ();
			}
		}
	}

	public void TakeDamage(float damage)
	{		
		// Stamina is not clamped. For example, 20 stamina minus 30 damage gives -10, and the UI
		// shows -10 of the maximum.
		staminaCurrent -= damage;
		linkCharUI.UpdateHP (staminaCurrent, staminaMax);

		//если статус нокаут
		if (staminaCurrent <= 0) 
		{
			StaminaNull ();
		} 
		else 
		{
			//включить анимацию удара
			anim.SetBool ("TakeDamage", true);
		}
	}

	public void StartPosition()
	{
		if (startPosition != null) 
		{
			gameObject.transform.position = startPosition.position;
			gameObject.transform.rotation = startPosition.rotation;
		}
		else
		{
			Debug.Log ("Start position for " + this.gameObject.name + "not found!");
		}
	}

	public void StopTakeDamageAnim()
	{
		//отключить анимацию удара
		anim.SetBool ("TakeDamage", false);
	}

	void StaminaFull()
	{		
		//включить все платформенные движения
		//выключить все рэгдоллы
		//отключить коллайдеры рэгдоллов
		//включить главный коллайдер

		if (anim.enabled == false) 
		{
			anim.enabled = true;
		}

		foreach (Collider c in ragdollColliders) 
		{
			if (c.enabled == true)
			{
				c.enabled = false;
			}
		}
		// The main collider is turned back on after the loop, because the loop also disables it as
		// part of the array.
		if (mainCollider.enabled == false)
		{
			mainCollider.enabled = true;
		}

		foreach (Rigidbody r in ragdollRB) 
		{
			if (r.isKinematic == false)
			{
				r.isKinematic = true;
			}
		}
		// For the same reason, the main rigidbody is made non-kinematic after the ragdoll loop.
		if (mainRB.isKinematic == true)
		{
			mainRB.isKinematic = false;
		}

	}

	void StaminaNull()
	{

		anim.SetBool ("TakeDamage", false);

		//выключить главный коллайдер
		//включить все рэгдоллы
		//включить коллайдеры рэгдоллов


		if (mainCollider.enabled == true)
		{
			mainCollider.enabled = false;
		}

		foreach (Collider c in ragdollColliders) 
		{
			if (c.enabled == false)
			{
				c.enabled = true;
			}
		}

		foreach (Rigidbody r in ragdollRB) 
		{
			if (r.isKinematic == true)
			{
				r.isKinematic = false;
			}
		}
		if (mainRB.isKinematic == false)
		{
			mainRB.isKinematic = true;
		}

		if (anim.enabled == true) 
		{
			anim.enabled = false;
		}
		//проверить на мяч - если мяч в руках - отпустить его
		linkGrappleThrow.Drop();


		//время до респауна

		if (unconsciousCurCD < unconsciousMaxCD) 
		{
			unconsciousCurCD += Time.deltaTime;
			// While the character is down, the stamina bar is reused to show recovery progress.
			linkCharUI.UpdateHP (unconsciousCurCD, unconsciousMaxCD);
		} 
		else 
		{
			//в конце времени до респауна - восстанавливаем выносливость
			staminaCurrent = staminaMax;
			// Resetting the timer to zero also clears the unconsciousCurCD > 0 check that
			// ControlAI uses to stop moving.
			unconsciousCurCD = 0;
		}
	}
}
