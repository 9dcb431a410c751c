/*
 * Soldier behaviour in physics steps. Within 21 units of the player the soldier counts as in
 * position, and within 18 units as unsafe. Beyond that it runs toward the player through its
 * NavMeshAgent with one footstep sound object. When unsafe it stops, crouches and shoots whatever
 * the player's health. Otherwise it shoots while in position and the player's ShotAt health is
 * above 0.
 */
using UnityEngine;

public class SoldierScript : MonoBehaviour {

	public bool isAlive;
	public float moveSpeed;
	public Rigidbody PrefabOfBullet;
	public Transform ShootPosition;
	public float ShootForce;
	public BiteDetect BiteIsDead;
	public GameObject DinoObj;
	NavMeshAgent agent;
	public ShotAt HealthIndicater;
	public bool InPosition = false;
	public GameObject GunSoundSource;
	AudioSource ShotSoundObj;

	public GameObject FootstepSource;
	public GameObject FootstepObj;
	public int ShootEnable;
	public float turnrate = 1.0f;
	public bool IsSafe = true;


	// Use this for initialization
	void Start () {
	
	isAlive = true;
	DinoObj = GameObject.FindWithTag("Player");
	// Health is read from the player's ShotAt, the same component bullets reduce.
	HealthIndicater = DinoObj.GetComponent<ShotAt>();
	agent = GetComponent<NavMeshAgent>();
	ShotSoundObj= GunSoundSource.GetComponent<AudioSource>();




	
	}
	
	void FixedUpdate () {

	if(isAlive)
	{
		if(Vector3.Distance(transform.position,DinoObj.transform.position)<=21f)
		{
		InPosition = true;
		}else{InPosition = false;}
	if(Vector3.Distance(transform.position,DinoObj.transform.position)<18f)
			{
				IsSafe = false;
			}else{IsSafe = true;}

		if(!InPosition && Vector3.Distance(transform.position,DinoObj.transform.position)>20f)
		{
			agent.enabled =true;
			agent.SetDestination(DinoObj.transform.position);

			// Only one footstep object exists at a time; it is destroyed once the soldier settles
			// in position.
			if(!FootstepObj)
				{
				FootstepObj = (GameObject)Instantiate(FootstepSource,transform.position,transform.rotation);
				
				
				}
			
					
			animation.Play("soldierRun");
		}

		if(!IsSafe)
			{
			// Disabling the agent stops path following, so LookAt and the crouch aren't fought by
			// navigation.
			agent.enabled =false;
			transform.LookAt(DinoObj.transform.position);
			animation.Play("soldierCrouch");
			ShootThatDino();
			}
		else{

		if(HealthIndicater.health>0 && InPosition)
		{
				Destroy(FootstepObj);

			transform.LookAt(DinoObj.transform.position);
			animation.Play("soldierCrouch");
			ShootThatDino();
			}

		

	  }
	 }
	}

	void ShootThatDino()
		{
	// The integer Range excludes 10, giving 1 to 9, so a shot fires on about 1 in 9 calls.
	ShootEnable = UnityEngine.Random.Range(1,10);
	if(ShootEnable==5)
		{
		ShotSoundObj.Play();
		Rigidbody bullet = (Instantiate(PrefabOfBullet,ShootPosition.position,ShootPosition.rotation)) as Rigidbody;
		// Pushes the bullet along the muzzle's forward direction, scaled by ShootForce.
		bullet.rigidbody.AddForce(ShootPosition.forward * ShootForce);
		bullet.renderer.enabled = true;
		}
		
		}
}
