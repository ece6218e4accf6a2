// Stand-in for the Unity engine (not the engine itself): the object model and the frame loop that
// the project's scripts run in, plus the host API (Engine) that a test or the example drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: scenes, frames, reset and assets.</summary>
	public static class Engine
	{
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static float frameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int scene, pendingScene = -1;
		internal static bool inFrame;
		internal static double time, fixedAcc;
		static List<GameObject> toDestroy = new List<GameObject>();
		static List<(MonoBehaviour mb, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		public static void Frame()
		{
			if (pendingScene >= 0)
				LoadPending();
			inFrame = true;
			try {
				foreach (var go in objects.ToList())
					foreach (var mb in go.Behaviours())
						if (go.activeInHierarchy)
							Wake(mb);
				foreach (var mb in Live(false))
					if (!mb.started && mb.isActiveAndEnabled) {
						mb.started = true;
						Call(mb, "Start");
					}
				double dt = frameTime * Time.timeScale;
				fixedAcc += dt;
				Time.deltaTime = 0.02f;
				while (fixedAcc >= 0.02 - 1e-6) {
					fixedAcc -= 0.02;
					Each("FixedUpdate");
				}
				Time.deltaTime = (float)dt;
				time += dt;
				Each("Update");
				foreach (var inv in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList()) {
					invokes.Remove(inv);
					if (inv.mb != null)
						Call(inv.mb, inv.name);
				}
			} finally {
				inFrame = false;
			}
			Input.EndFrame();
			foreach (var go in toDestroy.ToList())
				DestroyNow(go);
			toDestroy.Clear();
		}

		public static void Run(float seconds)
		{
			for (double t = 0; t < seconds - 1e-6; t += frameTime)
				Frame();
		}

		public static void Reset()
		{
			foreach (var go in objects.ToList())
				DestroyNow(go);
			foreach (var go in objects.Concat(Assets.Values.OfType<GameObject>()).SelectMany(g => g.Tree()).ToList()) {
				go.destroyed = true;
				foreach (var c in go.comps)
					c.destroyed = true;
			}
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			Scenes.Clear();
			Assets.Clear();
			scene = 0;
			pendingScene = -1;
			time = fixedAcc = 0;
			frameTime = 0.02f;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Reset();
			PlayerPrefs.prefs.Clear();
			Screen.width = 1920;
			Screen.height = 1080;
			Application.lastURL = null;
			Application.quit = false;
			Handheld.vibrations = 0;
		}

		/// <summary>Makes go and its children an asset: outside every scene, cloned by Instantiate.</summary>
		public static void Asset(GameObject go)
		{
			foreach (var g in go.Tree()) {
				objects.Remove(g);
				g.isAsset = true;
			}
		}

		static void LoadPending()
		{
			foreach (var go in objects.Where(g => !g.transform.root.gameObject.keep).ToList())
				DestroyNow(go);
			scene = pendingScene;
			pendingScene = -1;
			if (Scenes.TryGetValue(scene, out var build))
				build();
		}

		internal static IEnumerable<MonoBehaviour> Live(bool needStarted)
		{
			foreach (var go in objects.ToList())
				foreach (var mb in go.Behaviours())
					if (mb.awoken && (!needStarted || mb.started))
						yield return mb;
		}

		static void Each(string message)
		{
			foreach (var mb in Live(true))
				if (!mb.destroyed && mb.isActiveAndEnabled)
					Call(mb, message);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed)
				return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.isActiveAndEnabled)
				Call(mb, "OnEnable");
		}

		internal static void Invoke(MonoBehaviour mb, string name, float delay) => invokes.Add((mb, name, time + delay));
		internal static bool IsInvoking(MonoBehaviour mb, string name) => invokes.Any(i => ReferenceEquals(i.mb, mb) && i.name == name);
		internal static void CancelInvoke(MonoBehaviour mb, string name) => invokes.RemoveAll(i => ReferenceEquals(i.mb, mb) && (name == null || i.name == name));

		internal static void Destroy(GameObject go)
		{
			if (!toDestroy.Contains(go))
				toDestroy.Add(go);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (var g in go.Tree().ToList()) {
				foreach (var mb in g.Behaviours())
					if (mb.awoken) {
						if (mb.isActiveAndEnabled)
							Call(mb, "OnDisable");
						Call(mb, "OnDestroy");
					}
				g.destroyed = true;
				foreach (var c in g.comps)
					c.destroyed = true;
				objects.Remove(g);
			}
			go.transform.SetParentRaw(null);
		}

		/// <summary>Calls a message method by name, whatever its access; arg is passed when it takes one.</summary>
		internal static bool Call(object target, string name, object arg = null, bool withArg = false)
		{
			MethodInfo found = null;
			for (var t = target.GetType(); t != null && found == null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= (withArg ? 1 : 0)
					    && (found == null || m.GetParameters().Length > found.GetParameters().Length))
						found = m;
			if (found == null)
				return false;
			try {
				found.Invoke(target, found.GetParameters().Length == 1 ? new[] { arg } : null);
			} catch (TargetInvocationException e) {
				// The engine logs a script's exception and goes on with the frame.
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original) where T : Object
		{
			var go = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			var clone = go.Clone(null, map);
			clone.name = go.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>())
				foreach (var f in Fields(c.GetType()))
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out var nv))
						f.SetValue(c, nv);
			// Outside a frame, Awake waits for the next Frame here, where Unity calls Awake on an
			// active clone during Instantiate.
			if (Engine.inFrame && clone.activeInHierarchy)
				foreach (var g in clone.Tree())
					foreach (var mb in g.Behaviours())
						Engine.Wake(mb);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var clone = Instantiate(original);
			var tr = (clone as GameObject)?.transform ?? (clone as Component).transform;
			tr.position = position;
			tr.eulerAngles = rotation.eulerAngles;
			return clone;
		}

		/// <summary>The fields Instantiate copies: every field of the engine's own types, the public ones of scripts.</summary>
		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			// Private fields marked SerializeField are not copied here, and a public array or list
			// is shared with the original rather than copied, whereas Unity serializes such fields
			// into the clone.
			for (var t = type; t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (t != typeof(MonoBehaviour) && (f.IsPublic || t.Assembly == typeof(Object).Assembly))
						yield return f;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				Engine.Destroy(go);
			else if (obj is Component c) {
				// A destroyed component is removed at once here with no OnDisable or OnDestroy
				// call, while Unity removes it at the end of the frame and calls both on a script.
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component).gameObject;
			// This keeps the whole root of a child object, where Unity keeps only root objects and
			// warns for others.
			go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy && !g.destroyed)
				.SelectMany(g => g.comps.OfType<T>()).ToArray();
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep, isAsset;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
				return;
			var before = Tree().SelectMany(g => g.Behaviours()).Where(mb => mb.isActiveAndEnabled).ToList();
			active = value;
			foreach (var g in Tree().ToList())
				foreach (var mb in g.Behaviours())
					if (value && g.activeInHierarchy) {
						if (!mb.awoken)
							Engine.Wake(mb);
						else if (mb.enabled && !before.Contains(mb))
							Engine.Call(mb, "OnEnable");
					} else if (!value && mb.awoken && before.Contains(mb))
						Engine.Call(mb, "OnDisable");
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			if (c is RectTransform rt) {
				rt.Take(transform);
				comps.Remove(transform);
				transform = rt;
				comps.Insert(0, rt);
			} else
				comps.Add(c);
			// Outside a frame, a script added to an active object is woken at the next Frame here,
			// where Unity runs Awake inside AddComponent.
			if (Engine.inFrame && c is MonoBehaviour mb && activeInHierarchy)
				Engine.Wake(mb);
		}

		/// <summary>
		/// Find here compares whole names only, where Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>Calls the named method on every script of this object, as Unity's SendMessage does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no script has is skipped silently here, where Unity's SendMessage logs
			// an error by default.
			foreach (var mb in Behaviours())
				Engine.Call(mb, methodName, value, true);
		}

		internal IEnumerable<MonoBehaviour> Behaviours() => comps.OfType<MonoBehaviour>().ToList();

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var child in transform.children.ToList())
				foreach (var g in child.gameObject.Tree())
					yield return g;
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { tag = tag, layer = layer, active = active };
			map[this] = go;
			foreach (var c in comps) {
				if (c is Transform t && !(c is RectTransform)) {
					map[c] = go.transform;
					continue;
				}
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				foreach (var f in Fields(c.GetType()))
					f.SetValue(nc, f.GetValue(c));
				if (nc is Transform nt)
					nt.children = new List<Transform>();
				go.Attach(nc);
				map[c] = nc;
			}
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			go.transform.localEulerAngles = transform.localEulerAngles;
			go.transform.SetParentRaw(parent);
			foreach (var child in transform.children)
				child.gameObject.Clone(go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				bool was = isActiveAndEnabled;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && was != isActiveAndEnabled)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled => isEnabled && gameObject != null && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
		public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTr;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 localAngles;

		public Transform parent {
			get { return parentTr; }
			set {
				var world = position;
				SetParentRaw(value);
				position = world;
			}
		}

		public Transform root => parentTr == null ? this : parentTr.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		internal void SetParentRaw(Transform value)
		{
			parentTr?.children.Remove(this);
			parentTr = value;
			value?.children.Add(this);
		}

		internal void Take(Transform old)
		{
			localPosition = old.localPosition;
			localScale = old.localScale;
			localAngles = old.localAngles;
			children = old.children;
			foreach (var c in children)
				c.parentTr = this;
			var p = old.parentTr;
			old.SetParentRaw(null);
			SetParentRaw(p);
		}

		Vector3 lossyScale => parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale);

		public Vector3 position {
			// The position here applies the parent's scale but ignores its rotation, unlike Unity.
			get { return parentTr == null ? localPosition : parentTr.position + Vector3.Scale(parentTr.lossyScale, localPosition); }
			set {
				if (parentTr == null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentTr.lossyScale, d = value - parentTr.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Vector3 localEulerAngles {
			get { return localAngles; }
			set { localAngles = Norm(value); }
		}

		public Vector3 eulerAngles {
			// Angles are added axis by axis here, which matches Unity only for turns about one
			// shared axis.
			get { return parentTr == null ? localAngles : Norm(localAngles + parentTr.eulerAngles); }
			set { localEulerAngles = parentTr == null ? value : value - parentTr.eulerAngles; }
		}

		static float Norm(float a) => ((a % 360) + 360) % 360;
		static Vector3 Norm(Vector3 v) => new Vector3(Norm(v.x), Norm(v.y), Norm(v.z));
	}

	public class RectTransform : Transform { }
}
