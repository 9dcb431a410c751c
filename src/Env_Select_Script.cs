/*
 * Menu buttons: one hides this panel and shows the main menu, the other loads DinoRush.
 */
using UnityEngine;

public class Env_Select_Script : MonoBehaviour {
	
	
	public GameObject Main_Menu_Canvas;
	
	public void exit(){
		gameObject.SetActive(false);
		Main_Menu_Canvas.SetActive(true);
	}
	
	public void play(){
		Application.LoadLevel("DinoRush");
	}
}
