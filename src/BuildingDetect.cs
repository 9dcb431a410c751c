using UnityEngine;

public class BuildingDetect : MonoBehaviour {
	
	public GameObject DinoObj;
	
	// Use this for initialization
	void Start () {
		DinoObj = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col){
		// Contains is a case-sensitive substring test, so any tag holding "buildings" or
		// "Building" matches.
		if(col.gameObject.tag.Contains("buildings") || col.gameObject.tag.Contains("Building")){
			print(col.gameObject.name);
			print("collision");
			// Each new building contact turns the player 45 degrees about Y.
			DinoObj.gameObject.transform.Rotate(0,45,0);
		}
	}
}
