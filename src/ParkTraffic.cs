using UnityEngine;
using System.Linq;
public class ParkTraffic : MonoBehaviour {

	
	Transform StartPosition;
	public GameObject DinoObj;
	public GameObject[] CarPrefab;
	public Transform[] points;
	private int Destpoint=0;
	private NavMeshAgent agent;
	bool IsActive = false;
	public GameObject car;
	public GameObject car2;
	public GameObject car3;

	/// <summary>
	/// Distances from the player to four checkpoints, used to pick a spawn point.
	/// </summary>
	float[] DistArray = new float[4];
	// Use this for initialization
	void Start () {

		DinoObj = GameObject.FindWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// One car at a time. It spawns when the player comes within 100 units.
		if(Vector3.Distance(transform.position,DinoObj.transform.position)<100 && !IsActive)
		{
		
		// points needs at least 12 entries.
		DistArray[0] = Vector3.Distance(points[2].position,DinoObj.transform.position);
		DistArray[1] = Vector3.Distance(points[5].position,DinoObj.transform.position);
		DistArray[2] = Vector3.Distance(points[8].position,DinoObj.transform.position);
		DistArray[3] = Vector3.Distance(points[11].position,DinoObj.transform.position);

		
		// Picks the checkpoint farthest from the player. On a tie the lower index wins.
		float max = DistArray.Max();
		int maxIndex= DistArray.ToList().IndexOf(max);

		
		// The car spawns on the farthest of points 2, 5, 8, 11. For example, points[8] farthest
		// gives a spawn at points[8].
		switch(maxIndex)
			{

			case 0:
			
			Destpoint = 2;
			break;

			case 1:
			Destpoint = 5;
			break;

			case 2:
			Destpoint = 8;
			break;

			case 3:
			Destpoint = 11;
			break;
			

			}
			
			
			// Range(0,7) returns 0 to 6, so CarPrefab needs at least 7 entries.
			int randomPrefab = UnityEngine.Random.Range(0,7);
			car = (GameObject)Instantiate(CarPrefab[randomPrefab], points[Destpoint].position,points[Destpoint].rotation);
			agent = car.GetComponent<NavMeshAgent>();
			IsActive = true;
		}


		if(IsActive)
		{
			// Move the car, when the destination is reached
	        if(agent.remainingDistance<0.5)
	         GotoNextPoint();
		// When the player moves beyond 100 the car is removed after 6 s, and a new one can spawn
		// on return.
		if(Vector3.Distance(transform.position,DinoObj.transform.position)>100)
			{
			IsActive = false;
			Destroy(car.gameObject,6f);
	  
			}

		}
	
	
		

	}

	/// <summary>
	/// The first call targets the spawn point itself, then walks on through the points and wraps to
	/// 0.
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
