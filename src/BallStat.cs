using UnityEngine;

public class BallStat : MonoBehaviour {

	public Transform startPosition;

	public bool grappled;
	public GameObject grappler;

	GameController linkGameController;

	private void Awake ()
	{		
		linkGameController = FindObjectOfType <GameController> ();		
	}

	// Use this for initialization
	void Start ()
	{
		// Needs an object named BallStartPosition, or Start throws.
		startPosition = GameObject.Find ("BallStartPosition").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//когда мяч захвачен - добавляем счет, выключаем коллайдер
		if (grappled == true) 
		{			
			// ScoreControl is called every frame the ball is held, for the holder's team.
			linkGameController.ScoreControl (grappler.GetComponent<CharStat> ().playerTeam);

			//выключаем коллайд
			this.gameObject.GetComponent<Collider>().enabled = false;
		} 
		else 
		{
			// Turned off while held so no other character can touch the ball.
			this.gameObject.GetComponent<Collider>().enabled = true;
		}
	}

	public void StartPosition()
	{
		//отвязываем от родителя, появляемся на месте
		transform.SetParent (null);
		grappled = false;
		grappler = null;

		if (startPosition != null) 
		{		
			gameObject.transform.position = startPosition.position;
			gameObject.transform.rotation = startPosition.rotation;
			// Zero velocity so the ball does not keep flying after the reset.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		} 
		else 
		{			
			Debug.Log ("Start position for " + this.gameObject.name + "not found!");
		}
	}
}
