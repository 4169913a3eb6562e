// Stand-in for the Unity engine: the engine's own part, which Unity does itself and which is not
// Unity's API. The example and the tests call it to run frames, deliver collisions and clicks,
// draw gizmos, make prefabs and read back what was drawn and logged. Left out: scenes, physics
// steps, rendering, and exceptions' stack traces in the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Timed
		{
			public readonly Object target;
			public readonly string method;
			public readonly float due;
			public Timed(Object target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float due;
			public WWW download;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timed> invokes = new List<Timed>();
		static readonly List<Timed> destroys = new List<Timed>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		internal static Vector2? click;

		/// <summary>What Debug.Log and print wrote, and the exceptions that scripts threw.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>The buttons of the last OnGUI pass.</summary>
		public static readonly List<(Rect rect, string text)> Buttons = new List<(Rect, string)>();
		/// <summary>The textures of the last OnGUI pass, with the GUI colour they were drawn in.</summary>
		public static readonly List<(Rect rect, Texture image, Color color)> Textures = new List<(Rect, Texture, Color)>();
		/// <summary>The lines of the last gizmo pass.</summary>
		public static readonly List<(Vector3 from, Vector3 to)> GizmoLines = new List<(Vector3, Vector3)>();

		/// <summary>Empties the scene and every global state: time, saved settings, pools, game data, logs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			routines.Clear();
			Logs.Clear();
			Buttons.Clear();
			Textures.Clear();
			GizmoLines.Clear();
			click = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			PathologicalGames.PoolManager.Pools.Clear();
			GameDataEditor.GDEDataManager.DataDictionary.Clear();
		}

		/// <summary>
		/// One frame of deltaTime seconds: Start where due, Update, due Invokes and coroutines,
		/// LateUpdate, OnGUI, then the Destroys that are due.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				if (Send(b, "Start") is IEnumerator steps)
					StartRoutine(b, steps);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Send(b, "Update");
			foreach (Timed t in invokes.Where(t => t.due <= Time.time).ToArray())
			{
				invokes.Remove(t);
				if (t.target != null)
					Send((Component)t.target, t.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frameCount && Time.time >= r.due && (r.download == null || r.download.isDone))
					Step(r);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Send(b, "LateUpdate");
			Buttons.Clear();
			Textures.Clear();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				GUI.color = Color.white;
				Send(b, "OnGUI");
			}
			click = null;
			foreach (Timed t in destroys.Where(t => t.due <= Time.time).ToArray())
			{
				destroys.Remove(t);
				DestroyNow(t.target);
			}
		}

		/// <summary>Sends OnCollisionEnter2D to target, as hit by other at the given contact points.</summary>
		public static void Collide(GameObject target, GameObject other, params Vector2[] points)
		{
			target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, contacts = points.Select(p => new ContactPoint2D { point = p }).ToArray() });
		}

		/// <summary>A click at a GUI point, answered by the next OnGUI pass's button that holds it.</summary>
		public static void Click(Vector2 point) { click = point; }

		/// <summary>OnDrawGizmos on every active object, and OnDrawGizmosSelected on the selected one, for camera.</summary>
		public static void DrawGizmos(Camera camera, GameObject selected = null)
		{
			Camera.current = camera;
			GizmoLines.Clear();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
				{
					Send(c, "OnDrawGizmos");
					if (go == selected)
						Send(c, "OnDrawGizmosSelected");
				}
			Camera.current = null;
		}

		/// <summary>A prefab: an object outside the scene, whose components wake only in its clones.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			var go = new GameObject(name, true);
			foreach (Type t in components)
				go.AddComponent(t);
			return go;
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray(); }
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the message on c by name, private ones and those of base classes too.</summary>
		internal static object Send(Component c, string name, object arg = null)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			if (!c.destroyed && (!(c is Behaviour b) || b.enabled))
				Send(c, "OnEnable");
		}

		/// <summary>The object has just become active in the hierarchy: Awake where not yet, then OnEnable.</summary>
		internal static void Enable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (go.activeInHierarchy)
					Wake(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Enable(child.gameObject);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}
		static void Step(Routine r)
		{
			r.frame = frameCount;
			bool more;
			try { more = r.steps.MoveNext(); }
			catch (Exception e)
			{
				Debug.Log("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.due = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.download = r.steps.Current as WWW;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!(obj is null))
				destroys.Add(new Timed(obj, null, Time.time + delay));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					DestroyNow(c);
				go.destroyed = true;
				go.transform.SetParentRaw(null);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c.awoken)
					Send(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		/// <summary>
		/// Instantiate: copies the object, its children and its components' fields; references to
		/// objects inside the original point at their copies, and lists and arrays are copied.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), copies));
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.lossyScale;
			if (copy.activeSelf)
				Enable(copy);
			return copies[original];
		}
		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, active = false };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var added = (Component)Activator.CreateInstance(c.GetType(), true);
				added.gameObject = copy;
				copy.components.Add(added);
				copies[c] = added;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copies).transform.SetParentRaw(copy.transform);
			copy.active = source.activeSelf;
			return copy;
		}
		static object Map(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object o)
				return copies.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				var list = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					list.SetValue(Map(a.GetValue(i), copies), i);
				return list;
			}
			if (value is IList l && value.GetType().IsGenericType)
			{
				var list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in l)
					list.Add(Map(item, copies));
				return list;
			}
			return value;
		}
	}
}
