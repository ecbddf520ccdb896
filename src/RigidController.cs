using UnityEngine;

/// <summary>
/// Moves the player from the joystick on mobile or from the Horizontal and Vertical axes on desktop,
/// turning it while it moves to the main camera's yaw so that forward is where the camera looks, and
/// sets AnimState for PlayerAnimation: 0 idle, 1 crouching still, 2 jumping, 3 walking, 4 running,
/// 5 sneaking. Online, another player's copy is moved by its own peer: this one stops on it.
/// </summary>
public class RigidController : MonoBehaviour {
	
	public Inventory inv;
	public bool mobile;
	public EasyJoystick GoJoystick;
	// A swing holds the player still until this time.
	public float timer;
	public int AnimState;
	
	void Start () {
		if(GameObject.FindWithTag("MP") != null && !networkView.isMine){
			enabled = false;
		}
	}
	
	void Update () {
		
		if(inv.death || timer > Time.timeSinceLevelLoad){
			return;
		}
		Vector2 move;
		bool run;
		if(mobile){
			// A joystick pushed past half runs.
			move = GoJoystick.JoystickAxis;
			run = move.magnitude > 0.5f;
		} else {
			move = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
			run = Input.GetKey(KeyCode.LeftShift);
		}
		bool moving = move.magnitude > 0;
		float speed = 4;
		if(!mobile && Input.GetKey(KeyCode.Space)){
			AnimState = 2;
		} else if(!mobile && Input.GetKey(KeyCode.C)){
			AnimState = moving ? 5 : 1;
			speed = 2;
		} else if(!moving){
			AnimState = 0;
		} else if(run){
			AnimState = 4;
			speed = 8;
		} else {
			AnimState = 3;
		}
		if(moving){
			transform.rotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
		}
		transform.position += (transform.forward * move.y + transform.right * move.x) * speed * Time.deltaTime;
		
	}
	
}
