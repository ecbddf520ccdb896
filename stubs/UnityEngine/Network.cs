// Stand-in of the Unity engine (Unity 4 legacy networking): this program is the only peer, so an RPC
// runs at once here when its mode reaches this peer.
using System;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine {

	public enum RPCMode {
		Server = 0,
		Others = 1,
		All = 2,
		OthersBuffered = 5,
		AllBuffered = 6
	}

	public enum NetworkPeerType {
		Disconnected = 0,
		Server = 1,
		Client = 2,
		Connecting = 3
	}

	public struct NetworkPlayer {
		public string externalIP { get { return IPAddress.Loopback.ToString(); } }
	}

	public static class Network {
		// Set by the host.
		public static NetworkPeerType peerType { get; set; }
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }

		public static Object Instantiate (Object prefab, Vector3 position, Quaternion rotation, int group) {
			return Object.Instantiate(prefab, position, rotation);
		}

		public static void Destroy (GameObject gameObject) {
			Object.Destroy(gameObject);
		}
	}

	public class NetworkView : Behaviour {
		// False on an object the host marks as another player's copy.
		public bool isMine { get; set; } = true;

		// Runs every [RPC] method of that name on the object's scripts; the arguments must match the
		// parameter types exactly.
		public void RPC (string name, RPCMode mode, params object[] args) {
			if(mode != RPCMode.All && mode != RPCMode.AllBuffered && !(mode == RPCMode.Server && Network.isServer)){
				Debug.Log("RPC " + name + " (" + mode + ") reaches no peer here");
				return;
			}
			bool found = false;
			foreach(MonoBehaviour s in gameObject.components.OfType<MonoBehaviour>().ToArray()){
				MethodInfo m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m == null || !m.IsDefined(typeof(RPC), false)){
					continue;
				}
				Type[] types = m.GetParameters().Select(p => p.ParameterType).ToArray();
				if(!types.SequenceEqual(args.Select(a => a == null ? null : a.GetType()))){
					throw new ArgumentException("RPC " + name + ": the arguments do not match " + s.GetType().Name + "." + name);
				}
				m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
				found = true;
			}
			if(!found){
				throw new MissingMethodException("RPC " + name + " is on no script of " + gameObject.name);
			}
		}
	}
}
