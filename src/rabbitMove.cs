/*
 * Chases target with a NavMeshAgent while the shared static GameOverFlg is false, pausing agent
 * and animation whenever VisibleChecker.isVisible is true and counting the paused time. When
 * movement resumes after more than five seconds stopped, it teleports to a random point near the
 * target; touching a Player-tagged collider ends the chase, disables its colliders and agent,
 * doubles Time.timeScale and sets GameOverFlg, which lightControl also reads.
 */
using UnityEngine;

public class rabbitMove : MonoBehaviour {

	private NavMeshAgent agent;
	private Animation anim;
	private float stopTimer;
	public bool isVisible;
	public Transform target;
	public static bool GameOverFlg;
	public float w_range;
	public GameObject mainCamera;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animation> ();
		GameOverFlg = false;
		isVisible = false;
		stopTimer = 0;
		Debug.Log ("Rabbit start");


	}
	
	// Update is called once per frame
	void Update () {
		if (GameOverFlg == false) {
			agent.SetDestination(target.position);
			if(VisibleChecker.isVisible == false)
			{
				Debug.Log("Rabbit Move");
				agent.Resume();

				if(anim.isPlaying == false)
				{

					anim.Play();
					if(stopTimer > 5)
					{
						Debug.Log ("わーぷなう");
						Vector3 pos;
						pos = new Vector3(target.position.x + Random.Range(-40f, 40f), target.position.y, target.position.z + Random.Range(-40f, 40f));
						// Pushes each axis out to exactly w_range from the target if the random
						// offset landed closer, e.g. w_range 10, target x 0, pos x 3 becomes 10;
						// an offset of exactly 0 goes to -10.
						if(pos.x < target.position.x + w_range && pos.x > target.position.x - w_range)
						{
							if(pos.x > target.position.x)
							{
								pos.x = target.position.x + w_range;
							}else
							{
								pos.x = target.position.x - w_range;
							}
						}
						
						if(pos.z < target.position.z + w_range && pos.z > target.position.z - w_range)
						{
							if(pos.z > target.position.z)
							{				
								pos.z = target.position.z + w_range;
							}else
							{
								pos.z = target.position.z - w_range;
							}
						}
						transform.eulerAngles = new Vector3 (0f, target.transform.eulerAngles.y + 180,0);
						transform.position = pos;
						Debug.Log ("W pos" + pos );
					}
					// Reset whenever the animation restarts, so only one continuous stop counts
					// toward the warp.
					stopTimer = 0;
				}
				
			}else
			{
				Debug.Log("Rabbit stop");
				agent.Stop();
				stopTimer += Time.deltaTime;
				anim.Stop();
			}
			
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			gameObject.GetComponent<CapsuleCollider>().enabled = false;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.GetComponent<NavMeshAgent>().enabled = false;
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
			Vector3 toTarget;
			toTarget = new Vector3(target.transform.position.x - transform.position.x, 0,target.transform.position.z - transform.position.z);
			transform.rotation = Quaternion.LookRotation (toTarget);
			// Time.timeScale is global and is not restored here.
			Time.timeScale = 2f;
			anim.Play();
			foreach(AudioSource s in gameObject.GetComponents<AudioSource>())
			{
				s.Stop();
			}
			GameOverFlg = true;
			
			
		}
		
	}
	bool NowGameOver()
	{
		return GameOverFlg;
	}

}
