/*
 * Switches a female civilian between walking and running by her distance to the Player-tagged
 * dino, and keeps one matching sound object alive. She is killed when she comes within range of
 * BitePoint. She is then eaten once, which takes Point from the dino's hunger.
 */
using UnityEngine;

public class BasicFemale : MonoBehaviour {
	
	public GameObject DinoObj;
	public Transform BitePoint;
	public DinoBehaviour DinoScript;
	bool IsDead;
	private NavMeshAgent agent;
	int Point;
	public GameObject blood1,blood2;
	public GameObject FemaleScreamSource;
	private AudioSource ScreamObj;

	public GameObject FootstepSource,FootstepObj,WalkSource,WalkObj;
	
	// Use this for initialization
	void Start () {
	 	agent = GetComponent<NavMeshAgent>();
		// The hunger that one body removes. It is zeroed on the first eating frame.
		Point = 10;
		ScreamObj = FemaleScreamSource.GetComponent<AudioSource>();
		DinoObj = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsDead){
			// Within 35 units the run sound replaces the walk sound, and beyond that the reverse
			// happens, so at most one of the pair exists.
			if(Vector3.Distance(transform.position, DinoObj.transform.position) < 35){
				if(!FootstepObj){
					FootstepObj = (GameObject)Instantiate(FootstepSource,transform.position,transform.rotation);
				}
				if(WalkObj){
					Destroy(WalkObj);
				}
				animation.Play("run");
				agent.speed = 6;
			}
			else{
				animation.Play("walk");
				agent.speed=3.5f;
				if(!WalkObj){
					WalkObj = (GameObject)Instantiate(WalkSource,transform.position,transform.rotation);
				}
				if(FootstepObj){
					Destroy(FootstepObj);
				}
			}
			
		}
		
		// IsDead makes this run once. The agent is stopped and collisions are turned off so the
		// body stays put for eating.
		if(Vector3.Distance(transform.position, BitePoint.transform.position) < 2.5 && !IsDead){
			DinoScript.DinoBite();
			
			bloodf(transform.position);
			ScreamObj.Play();
			Destroy(FootstepObj);
			Destroy(WalkObj);
			animation.Play("death01");
			IsDead = true;
			DinoScript.points ++;
			rigidbody.isKinematic = true;
			rigidbody.detectCollisions = false;
			agent.speed = 0;
		}
		// For example, hunger 60 with Point 10 drops to 50 on the first Eat frame. Later frames
		// subtract 0, and ground-level blood at y 0.1 appears only that frame.
		if(IsDead && Vector3.Distance(transform.position, BitePoint.transform.position) < 2.5 && DinoObj.animation.IsPlaying("Eat")){
			DinoScript.hunger -= Point;
			if(Point > 0){
			Vector3 BloodPos = new Vector3(transform.position.x,0.1f,transform.position.z);
			bloodf(BloodPos);
			}
			
			Point = 0;
		}
		
	}
	
	/// <summary>
	/// Spawns blood1 only if it is assigned, and destroys the clone after 10 seconds.
	/// </summary>
	public void bloodf(Vector3 BloodPosition){
		if(blood1){
			GameObject clone1 = (GameObject)Instantiate(blood1, BloodPosition, Quaternion.identity);
			Destroy(clone1,10.0f);
		}
	}
	
}
