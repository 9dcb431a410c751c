using UnityEngine;

public class ShotAt : MonoBehaviour 
{
	[SerializeField]
	public UnityEngine.UI.Text HealthLabel ;
	public int health = 100;
	public UnityEngine.UI.Slider HealthBar1;
	public UnityEngine.UI.Slider HealthBar2;
	public GameObject blood;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col)
	{



	
		// Only objects named exactly "bullet(Clone)" count. Each hit takes 1 and bleeds, and health
		// stops at 0.
		if(col.gameObject.name=="bullet(Clone)"&& health>0)

			{
			
				health--;
				bloodf();
				
			}
		// The bars are refreshed on every collision, not just bullet hits.
		HealthBar1.value = health;
		HealthBar2.value = health;
		
	}
	void bloodf()
	{
		if (blood) {
		
					GameObject tempBlood = (GameObject)Instantiate (blood, transform.position, Quaternion.identity);
					// Blood points along this object's forward tilted slightly down, and is
					// removed after 10 s.
					tempBlood.transform.forward = collider.gameObject.transform.forward - Vector3.up * 0.2f;

					Destroy (tempBlood, 10f);
		
		}
	}
}
