using UnityEngine;
using System.Linq;

public class TraficCar : MonoBehaviour {

	
	Transform StartPosition;
	public GameObject DinoObj;
	public GameObject[] CarPrefab;
	public Transform[] points;
	private int Destpoint=0;
	private NavMeshAgent agent;
	bool IsActive = false;
	public GameObject car;

	/// <summary>
	/// Distances from the player to patrol points 1, 3, 5 and 7.
	/// </summary>
	float[] DistArray = new float[4];
	// Use this for initialization
	void Start () {

		DinoObj = GameObject.FindWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// One car at a time. It spawns when the player is within 100 units. points needs at least
		// 8 entries.
		if(Vector3.Distance(transform.position,DinoObj.transform.position)<100 && !IsActive)
		{
		
		DistArray[0] = Vector3.Distance(points[1].position,DinoObj.transform.position);
		DistArray[1] = Vector3.Distance(points[3].position,DinoObj.transform.position);
		DistArray[2] = Vector3.Distance(points[5].position,DinoObj.transform.position);
		DistArray[3] = Vector3.Distance(points[7].position,DinoObj.transform.position);
	
		
		
		float max = DistArray.Max();
		int maxIndex= DistArray.ToList().IndexOf(max);

		// Index 0 to 3 maps to points 1, 3, 5, 7, so the car spawns on the checked point farthest
		// from the player.
		switch(maxIndex)
			{

			case 0:
			
			Destpoint = 1;
			break;

			case 1:
			Destpoint = 3;
			break;

			case 2:
			Destpoint = 5;
			break;

			case 3:
			Destpoint = 7;
			break;

			}
			
			
			// Range(0,7) returns 0 to 6, so CarPrefab needs at least 7 entries.
			int prefabIndex = UnityEngine.Random.Range(0,7);
			car = (GameObject)Instantiate(CarPrefab[prefabIndex], points[Destpoint].position,points[Destpoint].rotation);
			// agent is assigned only when the spawned car's agent is enabled. The movement block
			// below is gated on the same check.
			if(car.GetComponent<NavMeshAgent>().enabled)
			{
			agent = car.GetComponent<NavMeshAgent>();
			}

			IsActive = true;
		}


		if(IsActive && car.GetComponent<NavMeshAgent>().enabled)
		{
			
			// Move the car, when the destination is reached
	        if(agent.remainingDistance<0.5)
	         GotoNextPoint();
		// Player beyond 100 removes the car after 6 s, and a new one can spawn on return.
		if(Vector3.Distance(transform.position,DinoObj.transform.position)>100)
			{
				IsActive = false;
				Destroy(car.gameObject,6f);
	  
			}

		}
	
		

	}

	/// <summary>
	/// The first call targets the spawn point itself, then advances and wraps around points.
	/// </summary>
	void GotoNextPoint() {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;
 
        // Set the agent to go to the currently selected destination.
        agent.destination = points[Destpoint].position;
 
        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        	Destpoint = (Destpoint + 1) % points.Length;
        
    }
}
