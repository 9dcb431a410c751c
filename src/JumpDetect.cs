/*
 * Freezes this body's vertical position on touching an object whose name contains "ground", and
 * frees vertical motion again once it rises above y = 2.
 */
using UnityEngine;

public class JumpDetect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.position.y>2)
	{
	// Clears only the Y-position bit, so the rotation freezes set on landing stay in force.
	rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionY;
	}
	
	
	}
	
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.name.Contains("ground"))
		{
		// Plain assignment replaces every earlier constraint: all three rotations plus Y position
		// end up frozen.
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationY| RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionY;
		}
	}
}
