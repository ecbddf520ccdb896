// Stand-in of the Easy Touch input asset, written from its callers: touch events raised from Input's
// touches, an on-screen button and a joystick.
using System;
using UnityEngine;

public class Gesture {
	public int fingerIndex;
	// Screen pixels, bottom-left origin, as Input.
	public Vector2 position;
	public float twoFingerDistance;
}

// Placed once in a scene; raises the events in its Update. A touch is down in every frame it is held,
// its first too: the frame it begins raises Start, then Down.
public class EasyTouch : MonoBehaviour {
	public static event Action<Gesture> On_TouchStart, On_TouchDown, On_TouchUp;
	public static event Action<Gesture> On_TouchStart2Fingers, On_TouchDown2Fingers, On_TouchUp2Fingers;

	internal static bool Up (Touch t) {
		return t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
	}

	// The touches down.
	public static int GetTouchCount () {
		return Array.FindAll(Input.touches, t => !Up(t)).Length;
	}

	void Update () {
		Touch[] touches = Input.touches;
		foreach(Touch t in touches){
			Gesture g = new Gesture();
			g.fingerIndex = t.fingerId;
			g.position = t.position;
			if(t.phase == TouchPhase.Began){
				Raise(On_TouchStart, g);
			}
			Raise(Up(t) ? On_TouchUp : On_TouchDown, g);
		}
		if(touches.Length > 1){
			Touch a = touches[0], b = touches[1];
			Gesture g = new Gesture();
			g.fingerIndex = b.fingerId;
			g.position = (a.position + b.position) / 2;
			g.twoFingerDistance = (a.position - b.position).magnitude;
			if(a.phase == TouchPhase.Began || b.phase == TouchPhase.Began){
				Raise(On_TouchStart2Fingers, g);
			}
			Raise(Up(a) || Up(b) ? On_TouchUp2Fingers : On_TouchDown2Fingers, g);
		}
	}

	static void Raise (Action<Gesture> handler, Gesture g) {
		if(handler != null){
			handler(g);
		}
	}
}

public class EasyButton : MonoBehaviour {
	public enum ButtonState { Down, Press, Up, None }

	public ButtonState buttonState = ButtonState.None;
	public Texture2D NormalTexture;
	public Texture2D ActiveTexture;
	// On screen, bottom-left origin.
	public Rect area;

	// A touch or the left mouse button in the area: Down in the first frame, Press while held, Up in
	// the frame it lets go.
	void Update () {
		bool held = Input.GetMouseButton(0) && area.Contains(Input.mousePosition);
		foreach(Touch t in Input.touches){
			held = held || !EasyTouch.Up(t) && area.Contains(t.position);
		}
		bool was = buttonState == ButtonState.Down || buttonState == ButtonState.Press;
		buttonState = held ? (was ? ButtonState.Press : ButtonState.Down) : (was ? ButtonState.Up : ButtonState.None);
	}

	void OnDisable () {
		buttonState = ButtonState.None;
	}
}

public class EasyJoystick : MonoBehaviour {
	// On screen, bottom-left origin.
	public Rect area;
	// The driving touch's offset from the area's centre over its radius, at most 1 long.
	public Vector2 JoystickAxis;
	// The driving touch's fingerId + 1; -1 without one.
	public int joystickIndex = -1;

	void Update () {
		JoystickAxis = new Vector2(0, 0);
		joystickIndex = -1;
		foreach(Touch t in Input.touches){
			if(!EasyTouch.Up(t) && area.Contains(t.position)){
				Vector2 offset = (t.position - new Vector2(area.x + area.width / 2, area.y + area.height / 2)) / (Math.Min(area.width, area.height) / 2);
				JoystickAxis = offset.magnitude > 1 ? offset / offset.magnitude : offset;
				joystickIndex = t.fingerId + 1;
				return;
			}
		}
	}
}
