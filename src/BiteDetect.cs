using UnityEngine;

/// <summary>
/// Soldier bite. It has no eating step, so soldiers add points but never lower hunger.
/// </summary>
public class BiteDetect : MonoBehaviour {
	public GameObject ContainingSoldier;
	public Transform BitePoint;
	public DinoBehaviour DinoScript;
	public SoldierScript ScriptOfSoldier;
	public GameObject blood1,blood2;
	public GameObject MaleScreamSource;
	private AudioSource ScreamObj;
	public bool IsDead;
	private NavMeshAgent agent;
	
	
	
	// Use this for initialization
	void Start () {
	agent = GetComponent<NavMeshAgent>();
		ScreamObj = MaleScreamSource.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// The IsDead guard limits this to one bite, point and scream per soldier. Clearing the
		// soldier's isAlive stops its chasing and shooting.
		if(Vector3.Distance(transform.position, BitePoint.transform.position) < 2.5 && !IsDead){
			
			DinoScript.DinoBite();
			ScreamObj.Play();
			animation.Play("soldierDieFront");
			IsDead = true;
			ScriptOfSoldier.isAlive = false;
			DinoScript.points++;
			rigidbody.isKinematic = true;
			rigidbody.detectCollisions = false;
			agent.speed = 0;
			
			
			bloodf();
		}
		
	}
	
	/// <summary>
	/// Both blood clones are removed after 10 seconds.
	/// </summary>
	void bloodf(){
		if(blood1){
			GameObject clone1 = (GameObject)Instantiate(blood1, transform.position, Quaternion.identity);
			GameObject clone2 = (GameObject)Instantiate(blood2, transform.position, Quaternion.identity);
			Destroy(clone1,10.0f);
			Destroy(clone2,10.0f);
		}
	}
}
