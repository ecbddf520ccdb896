// Stand-in of the Unity engine: the host that loads the scene and runs its frames (not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// One thing drawn in the last frame's Repaint: kind is Label, Button, TextField, Window or Texture.
	public class Drawn {
		public string kind;
		public string text;
		public Rect rect;
		public Texture texture;
		public float rotation;
	}

	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Event> queued = new List<Event>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// What the last frame drew.
		public static List<Drawn> screen = new List<Drawn>();

		// Each frame: time, input, triggers, Start, Update, LateUpdate, OnGUI, then destroys.
		public static void Step (int frames = 1) {
			for(int i = 0; i < frames; i++){
				Time.timeSinceLevelLoad += Time.deltaTime;
				Input.NextFrame();
				Physics.Triggers();
				foreach(MonoBehaviour b in Scripts()){
					if(b.live && !b.started){
						b.started = true;
						Message(b, "Start");
					}
				}
				Run("Update");
				Run("LateUpdate");
				foreach(Event e in queued){
					Event.current = e;
					Run("OnGUI");
				}
				queued.Clear();
				screen = new List<Drawn>();
				GUIUtility.angle = 0;
				Event.current = new Event();
				Event.current.type = EventType.Repaint;
				Run("OnGUI");
				while(doomed.Count > 0){
					GameObject go = doomed[0];
					doomed.RemoveAt(0);
					Remove(go);
				}
			}
		}

		// Unloads the level: every object is gone and the clock, network and input start again.
		public static void Reset () {
			foreach(GameObject go in objects.ToArray()){
				Remove(go);
			}
			doomed.Clear();
			queued.Clear();
			screen = new List<Drawn>();
			Time.timeSinceLevelLoad = 0;
			Network.peerType = NetworkPeerType.Disconnected;
			Input.Clear();
			Physics.Forget();
		}

		// Queues a GUI event for the next frame's OnGUI.
		public static void Send (Event e) {
			queued.Add(e);
		}

		static List<MonoBehaviour> Scripts () {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Run (string message) {
			foreach(MonoBehaviour b in Scripts()){
				if(b.live && b.started){
					Message(b, message);
				}
			}
		}

		// Calls the script's method of that name, private ones too; its exceptions are not swallowed.
		internal static void Message (Component c, string name, params object[] args) {
			MethodInfo m;
			if(!messages.TryGetValue((c.GetType(), name), out m)){
				m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(c.GetType(), name)] = m;
			}
			if(m != null){
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		// Brings each script below go up to date: Awake once the object is active, then OnEnable or
		// OnDisable as it becomes live or stops being so.
		internal static void Refresh (GameObject go) {
			if(go.destroyed){
				return;
			}
			foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()){
				if(go.activeInHierarchy && !b.awoken){
					b.awoken = true;
					Message(b, "Awake");
				}
				bool live = b.awoken && b.enabled && go.activeInHierarchy;
				if(live != b.live){
					b.live = live;
					Message(b, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach(Transform t in go.transform.children.ToArray()){
				Refresh(t.gameObject);
			}
		}

		static IEnumerable<FieldInfo> Serialized (Type type) {
			return type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly && !f.IsNotSerialized);
		}

		static bool IsList (Type type) {
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}

		// A [Serializable] class of the game's, not an engine object.
		static bool Plain (Type type) {
			return type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(type) && !IsList(type);
		}

		// A loaded scene's value for each serialized field left null: "" for a string, an empty array
		// or list, a new instance of a [Serializable] class (defaulted likewise); object references stay null.
		internal static void Defaults (object o) {
			foreach(FieldInfo f in Serialized(o.GetType())){
				Type t = f.FieldType;
				object value = f.GetValue(o);
				if(value == null && t == typeof(string)){
					value = "";
				} else if(value == null && t.IsArray){
					value = Array.CreateInstance(t.GetElementType(), 0);
				} else if(value == null && (IsList(t) || Plain(t))){
					value = Activator.CreateInstance(t);
				}
				f.SetValue(o, value);
				if(value != null && Plain(t)){
					Defaults(value);
				}
			}
		}

		// Copies the whole hierarchy with every component and its serialized fields; references into the
		// hierarchy point at the copies.
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = Clone(original, map, sources);
			root.active = false;
			foreach(Component c in sources){
				Fill(c, (Component)map[c], map);
			}
			root.transform.position = position;
			root.transform.rotation = rotation;
			root.SetActive(original.active);
			return root;
		}

		static GameObject Clone (GameObject original, Dictionary<object, object> map, List<Component> sources) {
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach(Component c in original.components){
				if(!(c is Transform)){
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(copy);
					map[c] = copy;
					sources.Add(c);
				}
			}
			foreach(Transform child in original.transform.children){
				go.transform.Adopt(Clone(child.gameObject, map, sources).transform);
			}
			return go;
		}

		static void Fill (Component original, Component copy, Dictionary<object, object> map) {
			if(original is MonoBehaviour){
				foreach(FieldInfo f in Serialized(original.GetType())){
					f.SetValue(copy, Duplicate(f.GetValue(original), map));
				}
				((Behaviour)copy).enabled = ((Behaviour)original).enabled;
				return;
			}
			for(Type t = original.GetType(); t != typeof(Component); t = t.BaseType){
				foreach(FieldInfo f in t.GetFields(Fields)){
					f.SetValue(copy, Duplicate(f.GetValue(original), map));
				}
			}
		}

		static object Duplicate (object value, Dictionary<object, object> map) {
			object copy;
			if(value == null || value is string || value.GetType().IsValueType){
				return value;
			}
			if(map.TryGetValue(value, out copy) || value is Object){
				return copy ?? value;
			}
			if(value is Array){
				Array array = (Array)((Array)value).Clone();
				for(int i = 0; i < array.Length; i++){
					array.SetValue(Duplicate(array.GetValue(i), map), i);
				}
				return array;
			}
			if(IsList(value.GetType())){
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach(object item in (IList)value){
					list.Add(Duplicate(item, map));
				}
				return list;
			}
			if(Plain(value.GetType())){
				copy = Activator.CreateInstance(value.GetType());
				foreach(FieldInfo f in value.GetType().GetFields(Fields)){
					f.SetValue(copy, Duplicate(f.GetValue(value), map));
				}
				return copy;
			}
			return value;
		}

		internal static void Doom (GameObject go) {
			if(!doomed.Contains(go)){
				doomed.Add(go);
			}
		}

		// OnDisable and OnDestroy, then the object and its children are gone from every lookup.
		static void Remove (GameObject go) {
			if(go.destroyed){
				return;
			}
			foreach(Transform child in go.transform.children.ToArray()){
				Remove(child.gameObject);
			}
			foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()){
				if(b.live){
					b.live = false;
					Message(b, "OnDisable");
				}
				if(b.awoken){
					Message(b, "OnDestroy");
				}
			}
			go.destroyed = true;
			foreach(Component c in go.components){
				c.destroyed = true;
			}
			objects.Remove(go);
			if(go.transform.parent != null){
				go.transform.parent.children.Remove(go.transform);
			}
		}

		internal static void Draw (string kind, string text, Rect rect, Texture texture) {
			if(Event.current.type == EventType.Repaint){
				Drawn d = new Drawn();
				d.kind = kind;
				d.text = text;
				d.rect = rect;
				d.texture = texture;
				d.rotation = GUIUtility.angle;
				screen.Add(d);
			}
		}
	}
}
