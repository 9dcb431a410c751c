/*
 * Drives a male civilian's walk/run animation, speed and one looping sound object from his
 * distance to the Player-tagged dino. When bitten, he plays his scream and death once. While the
 * dino plays Eat over the body, Point comes off its hunger once.
 */
using UnityEngine;

public class BasicMale : MonoBehaviour {
	
	public GameObject DinoObj;
	public Transform BitePoint;
	public DinoBehaviour DinoScript;
	bool IsDead;
	private NavMeshAgent agent;
	int Point;
	public GameObject MaleScreamSource;
	AudioSource ScreamObj;
	public GameObject blood1,blood2;
	public GameObject FootstepSource,FootstepObj,WalkSource,WalkObj;
	
	// Use this for initialization
	void Start () {
	 	agent = GetComponent<NavMeshAgent>();
		// The amount of hunger this body removes. Setting it to 0 after the first eating frame
		// makes the removal one-off.
		Point = 10;
		ScreamObj = MaleScreamSource.GetComponent<AudioSource>();
		DinoObj = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsDead){
			if(Vector3.Distance(transform.position, DinoObj.transform.position) < 35){
				animation.Play("maleRun");
				agent.speed = 6;
				// FootstepObj and WalkObj are swapped rather than both kept, so the sound always
				// matches the current gait.
				if(!FootstepObj){
					FootstepObj = (GameObject)Instantiate(FootstepSource,transform.position,transform.rotation);
				}
				if(WalkObj){
					Destroy(WalkObj);
				}
			}
			else{
				if(!WalkObj){
					WalkObj = (GameObject)Instantiate(WalkSource,transform.position,transform.rotation);
				}
				if(FootstepObj){
					Destroy(FootstepObj);
				}
				animation.Play("maleWalk");
				agent.speed=3.5f;
			}
			
		}
		
		// Checks the distance to BitePoint, not to the dino itself. The !IsDead guard limits the
		// points gain and the scream to one.
		if(Vector3.Distance(transform.position, BitePoint.transform.position) < 2.5 && !IsDead){
			ScreamObj.Play();
			DinoScript.DinoBite();
			
			bloodf(transform.position);
			animation.Play("maleDeath01");
			Destroy(FootstepObj);
			Destroy(WalkObj);
			IsDead = true;
			DinoScript.points ++;
			rigidbody.isKinematic = true;
			rigidbody.detectCollisions = false;
			agent.speed = 0;
		}
		// Example: with Point 10 and hunger 70, hunger becomes 60. Every later frame near the
		// mouth subtracts 0.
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
	/// Does nothing when blood1 is unassigned. Each clone lasts 10 seconds.
	/// </summary>
	public void bloodf(Vector3 BloodPosition){
		if(blood1){
			GameObject clone1 = (GameObject)Instantiate(blood1, BloodPosition, Quaternion.identity);
			Destroy(clone1,10.0f);
		}
	}
	
}
