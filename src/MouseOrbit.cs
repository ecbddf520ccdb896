/*
 * Orbits this camera around a target using EasyTouch gestures and the mouse scroll wheel. The
 * touch handlers only record finger ids, positions and pinch distances. LateUpdate turns those
 * into a swipe speed or a zoom change each frame, then places the camera distance units from the
 * target at yaw x and pitch y. Handlers are attached in OnEnable and detached in OnDisable and
 * OnDestroy. Touch input counts only while the game menu is open: inv.Menu must be "Game" in
 * single player, or the NetworkManager's menu must be "game" when an "MP" object exists.
 */
using System;
using UnityEngine;
[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbit : MonoBehaviour {
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float distanceMin = 0.5f;
	public float distanceMax = 15f;
	/// <summary>
	/// Right half of the screen, set in Start. Touch points inside it steer or zoom the camera.
	/// </summary>
	public Rect rotate;

	public Inventory inv;
	public Transform target;
	/// <summary>
	/// -1 means no finger is tracked.
	/// </summary>
	int fingerId = -1;
	int fingerId1 = -1;
	public float x = 0.0f;
	public float y = 0.0f;
	public float xspeed = 0.0f;
	public float yspeed = 0.0f;
	float fingerdist;
	Vector2 pos;
	Vector2 pos2;
	Vector2 NewPos;
	Vector2 OldPos;
	bool In = false;
	bool down = false;
	float oldDist;
	float deltatime = 0f;
	Vector2 pos3;
	bool mp = false;
	NetworkManager MP;

	void OnEnable()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;		
		EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
	}
	
	void OnDisable()
	{
		// Unsubscribe
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;		
		EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
	}
	
	void OnDestroy()
	{
		// Unsubscribe
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;		
		EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
	}

	void On_TouchStart2Fingers (Gesture gesture)
	{
		fingerId1 = gesture.fingerIndex;
		down = true;
		oldDist = gesture.twoFingerDistance;
	}
	void On_TouchDown2Fingers (Gesture gesture)
	{

		// && binds tighter than ||, so this reads as single player with menu "Game", or
		// multiplayer with menu "game".
		if(inv.Menu == "Game" && mp == false|| mp == true && MP.menu == "game")
		{
			if(fingerId1 == gesture.fingerIndex)
			{
				pos = gesture.position;
			}
			if(fingerId1 == gesture.fingerIndex && In == true && down == true)
			{
				
				fingerdist = gesture.twoFingerDistance;
				pos = gesture.position;
				fingerdist = gesture.twoFingerDistance;
			}
		}
	}
	void On_TouchUp2Fingers (Gesture gesture)
	{
		fingerId1--;
		down = false;
		fingerdist = 0;
		oldDist = 0;
		pos = new Vector2(0,0);
		
	}
	void On_TouchStart(Gesture gesture)
	{
		down = true;
		// This rect covers the left half. Only a touch starting outside it, on the right half,
		// becomes the tracked rotation finger.
		Rect rect = new Rect(0,0, Screen.width / 2,Screen.height);

		if(!rect.Contains(gesture.position))
		{
			fingerId = gesture.fingerIndex;
		}
		OldPos = gesture.position;
	}
	void On_TouchDown(Gesture gesture)
	{
		if(inv.Menu == "Game" && mp == false || mp == true && MP.menu == "game")
		{
			if(gesture.fingerIndex == fingerId)
			{
				pos2 = gesture.position;
			}
			NewPos = gesture.position;
		}


	}
	void On_TouchUp(Gesture gesture)
	{
						
		// Swipe speed is reset only when the tracked finger lifts.
		if(gesture.fingerIndex == fingerId)
		{
			xspeed = 0f;
			yspeed = 0f;
			fingerId = -1;
		}
		down = false;
		pos2 = new Vector2(0,0);
		
	}

	void Start () 
	{
		camera.farClipPlane = PlayerPrefs.GetFloat("Far");
		rotate = (new Rect(Screen.width / 2,0, Screen.width/2 ,Screen.height));
		if(GameObject.FindWithTag("MP") != null)
		{
			mp = true;
			MP = (GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>());
			// In multiplayer, the camera object is switched off when the inventory's network view
			// is not owned by this client.
			if(inv.networkView.isMine == false)
			{
				gameObject.SetActive(false);
			}
		}

		// Yaw and pitch start from the current orientation, so the first frame does not snap.
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;


		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	void LateUpdate()
	{

		if(In == true && down == true && EasyTouch.GetTouchCount() > 1 && rotate.Contains(pos) && fingerId1 + 1 != inv.RC.GoJoystick.joystickIndex)
		{
			// The zoom step is a tenth of the pinch change, and both branches subtract dist. For
			// example, oldDist 200 and fingerdist 250 give a dist of -5, so distance grows by 5.
			float dist = (oldDist - fingerdist) / 10f;
			
			if(dist < 0f)
			{
				distance -= dist;
			}
			else if(dist > 0f)
			{
				distance += dist * -1f;
			}
			oldDist = fingerdist;
		}
		else if( down == true && In == false && EasyTouch.GetTouchCount() == 1)
		{
			// Swipe speed is the pixel move since the last frame divided by 25, so a 50-pixel move
			// gives 2.
			xspeed = (NewPos.x -OldPos.x) / 25f;
			yspeed = (NewPos.y -OldPos.y) / 25f;
			OldPos = NewPos;
		}
		else if(down == true && In == false && EasyTouch.GetTouchCount() > 1)
		{
			xspeed = (NewPos.x -OldPos.x) / 25f;
			yspeed = (NewPos.y -OldPos.y) / 25f;
			OldPos = NewPos;
		}


		// In is true only while both the two-finger point and the tracked finger lie in the right
		// half. This switches LateUpdate from swiping to pinching.
		if(rotate.Contains(pos) && rotate.Contains(pos2) && down == true)
		{
			In = true;
		}
		else{
			In = false;
		}
		if(EasyTouch.GetTouchCount() == 0)
		{
			fingerId = -1;
			fingerId1 = -1;
		}


		// Yaw is pulled back by one turn once it goes past 360 either way.
		if (x > 360)
		{    
			x = x - 360;
		}
		else if(x < -360)
		{    
			x = x + 360;
		}
		
		if (target) 
		{
			// Horizontally mirrored copy of the tracked point, so a point on the left half also
			// passes the rotate test below.
			pos3 = new Vector2(Screen.width - pos2.x, pos2.y);
			RaycastHit hit;

			// While something not tagged Player lies between the target and the camera, distance
			// shrinks by 25 units per second, down to distanceMin after the clamp below.
			if(Physics.Linecast(target.position, transform.position, out hit) && hit.collider.tag != "Player")
			{
				distance -= Time.deltaTime * 25f;
			}
			
			if(inv.Menu == "Game" && down == true && (rotate.Contains(pos2) || rotate.Contains(pos3)))
			{	
				// Yaw scales with distance and pitch does not. With xspeed 2, xSpeed 120 and
				// distance 5, the yaw turns 24 degrees; a yspeed of 2 lowers pitch by 4.8.
				x += xspeed * xSpeed * distance * 0.02f;
				y -= yspeed * ySpeed * 0.02f;
			}
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel")*5, distanceMin, distanceMax);

			Vector3 negdis = new Vector3(0.0f, 0.0f, -distance);
			// Places the camera distance units behind the target along the rotated forward axis,
			// so it faces the target.
			Vector3 position =  rotation * negdis + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps once by 360 before clamping. For example, 370 becomes 10, which lies within -20 to 80,
	/// so 10 is returned.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) 
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
