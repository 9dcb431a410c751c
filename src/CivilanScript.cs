/*
 * Spawns one random civilian once the dino comes within 75 units of this spawner. The civilian
 * starts at the odd-indexed patrol point farthest from the dino, then cycles through every point
 * with its NavMeshAgent. It is destroyed two seconds after the dino moves beyond 80 units, which
 * lets the spawner activate again.
 */
using UnityEngine;
using System.Linq;

public class CivilanScript : MonoBehaviour {
	private Transform StartPosition;
	public GameObject DinoObj;
	public Transform[] points;
	int Destpoint; 
	private NavMeshAgent agent;
	bool IsActive;
	/// <summary>
	/// Filled in Start by scene object names. Each name must exist, or spawning from that slot
	/// fails.
	/// </summary>
	public GameObject[] CivilianPrefab = new GameObject[6];
	public GameObject person;
	/// <summary>
	/// Holds the dino's distance to points 1, 3, 5 and 7, so points needs at least eight entries.
	/// </summary>
	float[] DistArray = new float[4];
	// Use this for initialization
	void Start () {
		DinoObj = GameObject.FindWithTag("Player");
		CivilianPrefab[0] = GameObject.Find("Male_Civilian1");
		CivilianPrefab[1] = GameObject.Find("Male_Civilian2");
		CivilianPrefab[2] = GameObject.Find("Male_Civilian3");
		CivilianPrefab[3] = GameObject.Find("Male_Civilian4");
		CivilianPrefab[4] = GameObject.Find("Female_Civilian1");
		CivilianPrefab[5] = GameObject.Find("Female_Civilian2");
	}

	// Update is called once per frame
	void Update () {
			if(Vector3.Distance(transform.position, DinoObj.transform.position) < 75 && !IsActive){
				 // Example: distances {12, 40, 25, 40} give a max of 40. IndexOf returns the first
				 // match, 1, so the spawn is at point 3. Ties favour the lower index.
				 DistArray[0] = Vector3.Distance(points[1].position, DinoObj.transform.position);
					DistArray[1] = Vector3.Distance(points[3].position, DinoObj.transform.position);
					DistArray[2] = Vector3.Distance(points[5].position, DinoObj.transform.position);
					DistArray[3] = Vector3.Distance(points[7].position, DinoObj.transform.position);
					
					float max= DistArray.Max();
					
					int index = DistArray.ToList().IndexOf(max);
				
					switch(index){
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
					
					// The integer overload excludes 6, so one of the six prefabs is picked.
					int Rand = Random.Range (0,6);
					
					person =(GameObject)Instantiate(CivilianPrefab[Rand],points[Destpoint].position,points[Destpoint].rotation);
					agent = person.GetComponent<NavMeshAgent>();
					IsActive = true;
		}
		
		if(IsActive){

			// The first destination is the spawn point itself, so the next arrival moves the
			// civilian on to the following point.
			if(agent.remainingDistance < 0.5f){
			GotoNextPoint();
			}
			// Measured from the spawner, not from the civilian.
			if(Vector3.Distance(transform.position, DinoObj.transform.position) > 80){
			IsActive = false;
				Destroy(person.gameObject,2.0f);
			}
		}
	}
	
	/// <summary>
	/// Targets the current index, then advances it with wraparound: with 8 points, index 7 becomes
	/// 0.
	/// </summary>
	void GotoNextPoint(){
		if (points.Length == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[Destpoint].position;

        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        Destpoint = (Destpoint + 1) % points.Length;
	}
}
