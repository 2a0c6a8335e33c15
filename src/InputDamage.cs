using UnityEngine;

public class InputDamage : MonoBehaviour {

	CharStat charStatLink;

	// Use this for initialization
	void Awake ()
	{
		// Hit colliders on child bones pass damage up to the character's CharStat.
		charStatLink = GetComponentInParent<CharStat> ();
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void DamageTranslate (float damage)
	{	
		//отправляем урон в карстат
		charStatLink.TakeDamage (damage);
	}
}
