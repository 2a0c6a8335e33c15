using UnityEngine;

public class ControlAI : MonoBehaviour {

	public bool startGame;
	public UnityEngine.NavMeshAgent navAgent;

	public GameObject targetBall;
	public Transform targetArea;
	public Transform targetGrappler;

	public bool iGrappler;

	BallStat ballStat;

	public float timerCur;
	public float timerMax;

	GrappleThrow linkGrappleThrow;
	CharStat linkCharStat;
	Punching linkPunching;
	PlayerMove linkPlayerMove;

	private void Awake ()
	{
		linkGrappleThrow = GetComponent<GrappleThrow> ();
		linkCharStat = GetComponent<CharStat> ();
		linkPunching = GetComponent<Punching> ();
		linkPlayerMove = GetComponent<PlayerMove> ();
		
		navAgent = GetComponent<UnityEngine.NavMeshAgent>();
		// The agent moves the body but never turns it; facing is set with LookAt.
		navAgent.updateRotation = false;
		navAgent.updatePosition = true;
	}


	// Use this for initialization
	void Start () 
	{		
		// Needs an object tagged Ball that has a BallStat, or Start throws.
		targetBall = GameObject.FindWithTag ("Ball");
		ballStat = targetBall.GetComponent <BallStat> ();
		navAgent.SetDestination (targetBall.transform.position);			
	}
	
	// Update is called once per frame
	void Update () 
	{		
		//if start game
		if (startGame) 
		{		
			//walking			
			navAgent.Resume();


			// Refreshed every frame before FightForBall reads it.
			iGrappler = linkGrappleThrow.ballInArm;


			if (iGrappler == false && ballStat.grappled == false) 
			{				
				transform.LookAt (targetBall.transform);
			}			


			//если мяч захвачен - сражение за мяч			
			if (ballStat.grappled == true) 
			{				
				FightForBall ();
			} 
			else
			{	
				linkPunching.AnimPunching (false);			

				//если не захвачен - бежим к мячу
				navAgent.SetDestination (targetBall.transform.position);		
			}
				
			//change navigation destination
			if (navAgent.remainingDistance > navAgent.stoppingDistance) 
			{		
				//if unconscious
				if (linkCharStat.unconsciousCurCD > 0) 
				{
					// While the knockout timer is running, the character stands still and the
					// agent is paused.
					linkPlayerMove.Move (Vector3.zero, false);
					navAgent.Stop ();				
				} 
				else 
				{
					// The agent only plans the path; PlayerMove does the actual motion along
					// desiredVelocity.
					linkPlayerMove.Move (navAgent.desiredVelocity, false);		

					linkGrappleThrow.GrapAnim (false);

				}
			} 
			else 
			{				
				//отключаем движение				
				linkPlayerMove.Move (Vector3.zero, false);
				navAgent.Stop ();

				//включаем хват мяча
				if (ballStat.grappled == false && navAgent.remainingDistance <= navAgent.stoppingDistance) 
				{
					linkGrappleThrow.GrapAnim (true);
				}
			}
		}
		else
		{		
			navAgent.Stop ();
			linkPlayerMove.Move (Vector3.zero, false);
		}
	}

	void FightForBall()
	{
		if (iGrappler == true) 
		{					
			//выключаем хват мяча
			linkGrappleThrow.GrapAnim (false);

			//move to target area		
			navAgent.SetDestination (targetArea.position);

			//take for ball		
			if (timerCur <= timerMax) 
			{
				// Counts seconds while holding the ball; the holder turns to the area only after
				// timerMax. This class never resets it.
				timerCur += Time.deltaTime;
			} 
			else 
			{
				transform.LookAt (targetArea);
			}				
		} 
		else 
		{			
			//look for the holder of the ball			
			if (linkCharStat.playerTeam != ballStat.grappler.GetComponent <CharStat>().playerTeam)
			{			
				//идем к тому, у кого мяч					
				navAgent.SetDestination (ballStat.grappler.transform.position);	

				//атакуем, если дистанция совпадает
				if (navAgent.remainingDistance <= navAgent.stoppingDistance) 
				{
					// Punches only once within stopping distance of the opposing holder.
					linkPunching.AnimPunching (true);
				} 
				else 
				{
					linkPunching.AnimPunching (false);
				}		
			} 
			else 
			{			
				//берем зону подбора мяча
				navAgent.SetDestination (targetArea.position);		
				// A teammate has the ball, so head to the area instead of attacking.
				transform.LookAt (targetArea);
			}

		}
	}
		
		
}
