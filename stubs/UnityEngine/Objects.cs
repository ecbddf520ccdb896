// Stand-in of the Unity engine (Unity 4 API): objects, game objects, components and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy (Object obj) {
			// Only a GameObject is accepted: destroying a component throws InvalidCastException in
			// this stub, while Unity removes just that component.
			Host.Doom((GameObject)obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here; passing a component throws
			// InvalidCastException, while Unity clones the component's whole object and returns
			// the copied component.
			return Host.Copy((GameObject)original, position, rotation);
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return o != null;
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return id;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

		public void SetActive (bool value) {
			active = value;
			Host.Refresh(this);
		}

		// Gives the script's fields their serialized defaults, then Awake and OnEnable if the object is active.
		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T));
			Attach(c);
			if(c is MonoBehaviour){
				Host.Defaults(c);
			}
			Host.Refresh(this);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T> () where T : Component {
			foreach(Component c in components){
				if(c is T){
					return (T)c;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T> () where T : Component {
			for(Transform t = transform; t != null; t = t.parent){
				T c = t.GetComponent<T>();
				if(c != null){
					return c;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if(on != value){
					on = value;
					if(this is MonoBehaviour){
						Host.Refresh(gameObject);
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;
	}

	public class Transform : Component {
		Transform above;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// Keeps the world pose, as in Unity.
		public Transform parent {
			get { return above; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(above != null){
					above.children.Remove(this);
				}
				above = value;
				if(value != null){
					value.children.Add(this);
				}
				position = p;
				rotation = r;
				Host.Refresh(gameObject);
			}
		}

		// World space through the parents; scale is not applied.
		public Vector3 position {
			get { return above == null ? localPosition : above.position + above.rotation * localPosition; }
			set { localPosition = above == null ? value : Quaternion.Inverse(above.rotation) * (value - above.position); }
		}

		public Quaternion rotation {
			get { return above == null ? localRotation : above.rotation * localRotation; }
			set { localRotation = above == null ? value : Quaternion.Inverse(above.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}

		internal void Adopt (Transform child) {
			child.above = this;
			children.Add(child);
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute {
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
