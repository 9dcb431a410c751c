using UnityEngine;
using System.Linq;

public class TraficDetect : MonoBehaviour {

	
	Transform StartPosition;
	public GameObject DinoObj;
	public GameObject[] CarPrefab = new GameObject[7];
	public Transform[] points;
	private int Destpoint=0;
	private NavMeshAgent agent;
	bool IsActive = false;
	public GameObject car;

	float[] DistArray = new float[4];
	// Use this for initialization
	void Start () {

		// Cars are cloned from scene objects found by name. GameObject.Find returns null for a
		// missing or inactive object.
		CarPrefab[0] = GameObject.Find("Model_Cars_Caprise");
		CarPrefab[1] = GameObject.Find("Model_Cars_HotRod");
		CarPrefab[2] = GameObject.Find("Model_Cars_Lingo");
		CarPrefab[3] = GameObject.Find("Model_Cars_Lolvo");
		CarPrefab[4] = GameObject.Find("Model_Cars_Passied");
		CarPrefab[5] = GameObject.Find("Model_Cars_SUV");
		CarPrefab[6] = GameObject.Find("Model_Cars_Taxicab");
		

		DinoObj = GameObject.FindWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Vector3.Distance(transform.position,DinoObj.transform.position)<100 && !IsActive)
		{
		
		// points needs at least 8 entries.
		DistArray[0] = Vector3.Distance(points[1].position,DinoObj.transform.position);
		DistArray[1] = Vector3.Distance(points[3].position,DinoObj.transform.position);
		DistArray[2] = Vector3.Distance(points[5].position,DinoObj.transform.position);
		DistArray[3] = Vector3.Distance(points[7].position,DinoObj.transform.position);
		
		for (int i = 0; i < 4; i++)
    		{
        
        	// Logs each distance for inspection.
        	print("Element number" + i + ":" + DistArray[i]);
    		}
		
		float max = DistArray.Max();
		int maxIndex= DistArray.ToList().IndexOf(max);

		print("Farthest point is" + maxIndex);
		// Index 0 to 3 maps to points 1, 3, 5, 7, so the car spawns on the farthest checked point.
		// On a tie the lower index wins.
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
			
			
			// Range(0,7) yields 0 to 6, covering all seven entries filled in Start.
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
		// Player beyond 100 removes the car after 6 s, and IsActive resets so a new one can spawn.
		if(Vector3.Distance(transform.position,DinoObj.transform.position)>100)
			{
			IsActive = false;
			Destroy(car.gameObject,6f);
	  
			}

		}
	
	
		

	}

	/// <summary>
	/// The first call targets the spawn point itself, then the index advances and wraps to 0.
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
