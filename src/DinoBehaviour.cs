/*
 * Moves the player dino by on-screen touch areas and by a state that the public UI methods set. It
 * also tracks points, the bite flag and hunger, which the civilian and soldier scripts change. The
 * dino dies once ShotAt health reaches zero or hunger reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoBehaviour : MonoBehaviour {
	public enum dinostates{walk,run,bite,idle,die,eat,left,right,jump};
	dinostates dinostate = dinostates.idle;
	public float runspeed = 10;
	public float walkspeed = 2;
	public float turnrate = 1;
	public GameObject DinoObj;
	public ShotAt HealthIndicater;
	public RaycastHit hit;
	[SerializeField]
	
	public Text PointLabel;
	public Text HungerLabel;
	public Slider HungerBar;
	
	
	public int points;
	public int bite;
	public float hunger;
	
	public GameObject DinoRoarSource;
	public AudioSource RoarObj;
	
	public GameObject DinoWalkSource;
	public AudioSource WalkSoundObj;
	public bool run;
	public GameObject RunSource;

	/// <summary>
	/// Fixed from the screen size when the component is created. The touch zones do not follow
	/// later resolution changes.
	/// </summary>
	private Rect RunRect = new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.height * 0.18f);
	private Rect LeftRect = new Rect(Screen.width * 0.025f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.14f);
	private Rect RightRect = new Rect(Screen.width * 0.17f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.14f);
	
	// Use this for initialization
	void Start () {
	HealthIndicater = DinoObj.GetComponent<ShotAt>();
	hunger = 50;
		
		RoarObj = DinoRoarSource.GetComponent<AudioSource>();
	}
	
	void OnGUI(){
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
        // Flip Y axis for Touch position on Screen (could be vice versa too)
			Vector2 inTouchPos = touch.position;
			// Touch y counts up from the bottom, but these rects count down from the top. With
			// height 1000, a touch at y 200 becomes 800, which is inside RunRect's 700–880 band.
			inTouchPos.y = Screen.height - inTouchPos.y;
			
			 if (RunRect.Contains(inTouchPos))
            {
				DinoObj.transform.Translate(Vector3.forward * runspeed * Time.deltaTime);
			if(!DinoObj.animation.IsPlaying("run")){
				DinoObj.animation.Play("run");
			}
            }
			if (LeftRect.Contains(inTouchPos)) // Move Left
            {
				DinoObj.gameObject.transform.Rotate(0,-turnrate,0);
				DinoObj.animation.Play("run");
            }
			 if (RightRect.Contains(inTouchPos)) // Move Right
            {
				DinoObj.gameObject.transform.Rotate(0,turnrate,0);
				DinoObj.animation.Play("run");
            }
		}
		// When the touches end, the run clip drops back to idle unless DinoRun set run.
		if(DinoObj.animation.IsPlaying("run") && dinostate == dinostates.idle && !run && Input.touches.Length == 0){
			DinoObj.animation.Play("idle");
		}
		
			// Runs every frame on top of the touch input, so a button state and a touch can both
			// move the dino.
			switch(dinostate){
				case dinostates.walk:
					DinoObj.transform.Translate(Vector3.forward * walkspeed * Time.deltaTime);
				break;
			
				case dinostates.run:
						DinoObj.transform.Translate(Vector3.forward * runspeed * Time.deltaTime);
				break;
				
				case dinostates.left:
					DinoObj.gameObject.transform.Rotate(0,-turnrate,0);
				break;
				
				case dinostates.right:
					DinoObj.gameObject.transform.Rotate(0,turnrate,0);
				break;
				
				case dinostates.jump:
					// Climbs 5 units/s and moves forward 4 units/s only while y is at or below 4.
					if(DinoObj.transform.position.y <= 4){
					DinoObj.gameObject.transform.Translate(Vector3.up * 5 * Time.deltaTime);
						DinoObj.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
					}
				break;
				
			}
			
			// Any return to the idle clip clears the bite flag set by DinoBite.
			if(DinoObj.animation.IsPlaying("idle")){
				bite =0;
			}
			
			// The state guard keeps Die from restarting each frame.
			if(HealthIndicater.health <= 0 && dinostate != dinostates.die){
				DinoObj.animation.Play("Die");
				dinostate = dinostates.die;
			}
			// Grows per frame, not per second. Starting from 50, it reaches 100 after about 16,667
			// frames, roughly 278 seconds at 60 fps.
			hunger += 0.003f;
			HungerBar.value = hunger;
			PointLabel.text = ""+ points.ToString();
			// Truncated for display: 57.9 shows as 57.
			int h = (int)Mathf.Floor(hunger);
			HungerLabel.text = "Hunger: " + h;
			
			// Zeroing health also triggers the game-over screen in GameCanvasUI.
			if(hunger >= 100){
				HealthIndicater.health = 0;
				DinoObj.animation.Play("Die");
				dinostate = dinostates.die;
			}
			
	}//updateEnd
	
	public void DinoRun(){
		RunSource.SetActive(true);
				DinoObj.animation.Play("run");
		run = true;
		dinostate = dinostates.run;
	}
	
	public void DinoWalk(){
		dinostate = dinostates.walk;
		DinoObj.animation.Play("walk");
		WalkSoundObj.Play();
		
	}
	
	/// <summary>
	/// Called by the victims' scripts when they reach BitePoint, not by player input.
	/// </summary>
	public void DinoBite(){
				DinoObj.animation.Play("Bite");
				bite = 1;
	dinostate = dinostates.bite;
	}
	
	public void DinoRoar(){
				DinoObj.animation.Play("IdleAggressive");
				RoarObj.Play();
	}
	
	public void DinoEat(){
				DinoObj.animation.Play("Eat");
		dinostate = dinostates.eat;
	}
	
	public void DinoJump(){
				DinoObj.animation.Play("run");
		dinostate = dinostates.jump;
	}
	
	public void DinoLeftRotate(){
				DinoObj.animation.Play("run");
		dinostate = dinostates.left;
	}
	
	public void DinoRightRotate(){
				DinoObj.animation.Play("run");
		dinostate = dinostates.right;
	}
	
	public void DinoDie(){
				DinoObj.animation.Play("Die");
		dinostate = dinostates.die;
	}
	
	public void DinoIdle(){
				DinoObj.animation.Play("idle");
				bite = 0;
		dinostate = dinostates.idle;
	}
	
	/// <summary>
	/// Clearing run lets the idle fallback in Update take over again.
	/// </summary>
	public void runtoidle(){
		run = false;
		RunSource.SetActive(false);
	}
}
