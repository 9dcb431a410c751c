/*
 * A mine that spawns three soldiers at the first three spawn positions when the object tagged
 * "Player" comes within 30 units. It rearms once the player moves beyond 100 units. Each soldier
 * is destroyed once it is more than 200 units from the player.
 */
using UnityEngine;

public class LandMineScript : MonoBehaviour {

	public GameObject PrefabForSoldier;
	public GameObject TargetDinosaur;
	public Transform [] InstantaitePosition;
	public GameObject Soldier1;
	public GameObject Soldier2;
	public GameObject Soldier3;

	public bool MineActivate = false;

	// Use this for initialization
	void Start () {

		TargetDinosaur = GameObject.FindWithTag ("Player");

	}
	
	// Update is called once per frame
	void Update () {
	
	// MineActivate latches after spawning, so a player standing near the mine gets one wave rather
	// than three soldiers per frame.
	if(Vector3.Distance(transform.position,TargetDinosaur.transform.position)<30f && !MineActivate)
		{
		Soldier1 = Instantiate(PrefabForSoldier,InstantaitePosition[0].position,Quaternion.identity) as GameObject;
		Soldier2 = Instantiate(PrefabForSoldier,InstantaitePosition[1].position,Quaternion.identity) as GameObject;
		Soldier3 = Instantiate(PrefabForSoldier,InstantaitePosition[2].position,Quaternion.identity) as GameObject;

		MineActivate = true;
		}


	// The gap between 30 and 100 units means the player must leave well away before a new wave can
	// spawn.
	if(Vector3.Distance(transform.position,TargetDinosaur.transform.position)>100f && MineActivate)
		{
		MineActivate = false;
		}

	// Unity's bool conversion is false for destroyed objects, so each soldier is destroyed at most
	// once.
	if(Soldier1 && Vector3.Distance(TargetDinosaur.transform.position,Soldier1.transform.position)>200f)
		{
			Destroy(Soldier1);
		}
		if(Soldier2 && Vector3.Distance(TargetDinosaur.transform.position,Soldier2.transform.position)>200f)
		{
			Destroy(Soldier2);
		}
		if(Soldier3 && Vector3.Distance(TargetDinosaur.transform.position,Soldier3.transform.position)>200f)
		{
			Destroy(Soldier3);
		}
	}
}
