// Stand-in of the Unity engine (Unity 4 API): colliders as axis-aligned boxes (rotation and scale
// ignored), raycasts, and the trigger messages sent each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class Rigidbody : Component {
		public bool freezeRotation { get; set; }
	}

	// For the signature only.
	public class Collision {
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		static Dictionary<(int, int), Collider[]> touching = new Dictionary<(int, int), Collider[]>();

		// The nearest enabled, non-trigger box that the ray enters within maxDistance; a box the ray
		// starts in is not entered.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach(Collider c in Live().Where(box => !box.isTrigger)){
				Bounds b = c.bounds;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int face = -1;
				for(int i = 0; i < 3 && near <= far; i++){
					if(d[i] == 0){
						if(origin[i] < b.min[i] || origin[i] > b.max[i]){
							far = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					if(Math.Min(t1, t2) > near){
						near = Math.Min(t1, t2);
						face = i;
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(face < 0 || near <= 0 || near > far || near > maxDistance || hitInfo.collider != null && near >= hitInfo.distance){
					continue;
				}
				Vector3 normal = Vector3.zero;
				normal[face] = -Math.Sign(d[face]);
				hitInfo.point = origin + d * near;
				hitInfo.normal = normal;
				hitInfo.collider = c;
				hitInfo.distance = near;
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo) {
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
		}

		static List<Collider> Live () {
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		// Enter in the first frame two boxes overlap (at least one a trigger), Stay each frame they do,
		// Exit in the frame they part; sent to every script of both objects, disabled ones included.
		internal static void Triggers () {
			List<Collider> all = Live();
			Dictionary<(int, int), Collider[]> now = new Dictionary<(int, int), Collider[]>();
			for(int i = 0; i < all.Count; i++){
				for(int j = i + 1; j < all.Count; j++){
					Collider a = all[i], b = all[j];
					if(a.gameObject == b.gameObject || !a.isTrigger && !b.isTrigger || !a.bounds.Intersects(b.bounds)){
						continue;
					}
					(int, int) key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now[key] = new Collider[] { a, b };
					if(!touching.ContainsKey(key)){
						Tell(a, b, "OnTriggerEnter");
					}
					Tell(a, b, "OnTriggerStay");
				}
			}
			foreach(KeyValuePair<(int, int), Collider[]> pair in touching){
				if(!now.ContainsKey(pair.Key) && all.Contains(pair.Value[0]) && all.Contains(pair.Value[1])){
					Tell(pair.Value[0], pair.Value[1], "OnTriggerExit");
				}
			}
			touching = now;
		}

		internal static void Forget () {
			touching.Clear();
		}

		static void Tell (Collider a, Collider b, string message) {
			foreach(MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToArray()){
				Host.Message(s, message, b);
			}
			foreach(MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToArray()){
				Host.Message(s, message, a);
			}
		}
	}
}
