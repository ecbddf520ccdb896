// Stand-in of the Unity engine (Unity 4 API): assets, animation, sound, text, renderers and the camera.
// Nothing is drawn or heard; what would be is kept in readable state.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
		}
	}

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {
		public float length { get; set; }
	}

	public enum WrapMode {
		Once = 1,
		Loop = 2,
		PingPong = 4
	}

	[Serializable]
	public class AnimationState {
		internal string name;
		internal AnimationClip clip;
		internal bool playing;

		public float length { get { return clip.length; } }
		public float speed { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	// One clip plays on each layer; no blending and no clock.
	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();

		public WrapMode wrapMode { get; set; }
		public bool playAutomatically { get; set; } = true;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip (AnimationClip clip, string newName) {
			AnimationState state = new AnimationState();
			state.name = newName;
			state.clip = clip;
			states.Add(state);
		}

		// A missing clip does nothing, as Unity only warns.
		public bool Play (string animation) {
			AnimationState state = this[animation];
			if(state == null){
				return false;
			}
			foreach(AnimationState s in states){
				s.playing = s.playing && s.layer != state.layer;
			}
			state.playing = true;
			return true;
		}

		public void CrossFade (string animation) {
			Play(animation);
		}

		public void Stop () {
			foreach(AnimationState s in states){
				s.playing = false;
			}
		}

		public bool IsPlaying (string name) {
			AnimationState state = this[name];
			return state != null && state.playing;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		// One-shots heard so far; there is no sound device.
		public int shots { get; private set; }

		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip, float volumeScale) { shots++; }
	}

	public class TextMesh : Component {
		public string text { get; set; }
	}

	public class MeshRenderer : Component {
		public bool enabled { get; set; } = true;
	}

	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		public float farClipPlane { get; set; } = 1000f;
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach(GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")){
					Camera c = go.GetComponent<Camera>();
					if(c != null && c.enabled){
						return c;
					}
				}
				return null;
			}
		}

		// Perspective by the camera's pose and vertical field of view; z is the distance ahead.
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(0.5f + p.x / (h * pixelWidth / pixelHeight) / 2, 0.5f + p.y / h / 2, p.z);
		}
	}
}
