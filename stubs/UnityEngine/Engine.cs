// Stand-in for the Unity engine: the host API (frame loop, scenes, lifecycle calls, cloning, destroying).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int pendingLoad = -1;
		static int building;
		public static bool quitRequested;

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Refresh(go);
		}

		// For the host: the object at a path ("a/b/c"), active or not.
		public static GameObject FindAny(string path) { return GameObject.Find(path, true); }

		public static GameObject MakeAsset(GameObject go)
		{
			go.transform.parent = null;
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) { t.gameObject.isAsset = true; objects.Remove(t.gameObject); }
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear();
			destroyQueue.Clear();
			pendingLoad = -1;
			building = 0;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.cache = null;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Debug.history.Clear();
			Social.Reset();
			Physics.ignored.Clear();
		}

		// The scripts run under the invariant culture, whatever the system's language (LANG sets only Application.systemLanguage).
		public static void Frame(float dt)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Time.Advance(dt);
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.live && !mb.started && mb.enabled)
				{
					mb.started = true;
					if (Invoke(mb, "Start", null, false) is IEnumerator e) mb.StartCoroutine(e);
				}
			while (Time.deltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixed = true;
				try { Each("FixedUpdate"); } finally { Time.inFixed = false; }
			}
			Each("Update");
			foreach (MonoBehaviour mb in Behaviours())
				foreach (Coroutine c in mb.routines.ToArray())
					if (c.Ready()) c.Step();
			Each("LateUpdate");
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			if (pendingLoad >= 0) LoadNow();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.live && mb.started && mb.enabled && !mb.destroyed) Invoke(mb, message, null, false);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours()) if (mb.live) Invoke(mb, "OnApplicationPause", paused, false);
		}

		static void LoadNow()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Build(scenes[index].Value);
		}

		// Lifecycle: Awake/OnEnable/OnDisable so that each behaviour matches its object's state.
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go.isAsset) return;
			bool active = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (active && !mb.awoken) { mb.awoken = true; Invoke(mb, "Awake", null, false); }
				bool on = go.activeInHierarchy && mb.enabled && !mb.destroyed;
				if (on && !mb.live) { mb.live = true; Invoke(mb, "OnEnable", null, false); }
				else if (!on && mb.live)
				{
					mb.live = false;
					Invoke(mb, "OnDisable", null, false);
				}
				if (!go.activeInHierarchy) mb.StopAllCoroutines();
			}
			foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.live) { mb.live = false; Invoke(mb, "OnDisable", null, false); }
					mb.StopAllCoroutines();
					if (mb.awoken) Invoke(mb, "OnDestroy", null, false);
				}
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// Calls a message on a behaviour by reflection, any access level; returns whether a method was found.
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			if (Find(mb.GetType(), name, arg) == null) return false;
			Invoke(mb, name, arg, hasArg);
			return true;
		}

		static readonly Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

		static MethodInfo Find(Type type, string name, object arg)
		{
			string key = type.FullName + ":" + name;
			if (!cache.TryGetValue(key, out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				cache[key] = found = list.ToArray();
			}
			if (found.Length == 0) return null;
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] p = m.GetParameters();
				if (arg != null && p.Length == 1 && p[0].ParameterType.IsInstanceOfType(arg)) return m;
				if (arg == null && p.Length == 0) return m;
			}
			return found.FirstOrDefault(m => m.GetParameters().Length == 0) ?? found[0];
		}

		internal static object Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Find(mb.GetType(), name, arg);
			if (m == null) return null;
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { arg ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null) };
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); return null; }
		}

		// Instantiate: deep clone of a hierarchy with references inside it remapped to the clones.
		internal static Object CloneTree(GameObject original, Component wanted)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneGo(original, map, null);
			root.name = original.name + "(Clone)";
			foreach (Object o in map.Values.ToArray())
				if (o is Component c && !(c is Transform)) RemapFields(c, map, 0);
			List<GameObject> all = map.Values.OfType<GameObject>().ToList();
			objects.AddRange(all);
			Refresh(root);
			return wanted != null ? map[wanted] : root;
		}

		static GameObject CloneGo(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(true) { name = src.name, tag = src.tag, layer = src.layer };
			if (!src.activeSelf) go.SetActiveRaw(false);
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component copy = (Component)c.ShallowCopy();
				if (copy is Behaviour b) b.ResetState();
				go.Attach(copy);
				map[c] = copy;
			}
			Transform t = go.transform;
			t.children = new List<Transform>();
			t.parentT = parent;
			if (parent != null) parent.children.Add(t);
			foreach (Transform ch in src.transform.children) CloneGo(ch.gameObject, map, t);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || depth > 8) return value;
			if (value is Object o) return map.TryGetValue(o, out Object r) ? r : value;
			Type type = value.GetType();
			if (type.IsPrimitive || value is string || type.IsEnum) return value;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value) list.Add(Remap(item, map, depth + 1));
				return list;
			}
			if (!type.IsSerializable || type.Assembly == typeof(Engine).Assembly || type.Namespace == "System") return value;
			if (!type.IsValueType) value = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			RemapFields(value, map, depth);
			return value;
		}

		static void RemapFields(object value, Dictionary<Object, Object> map, int depth)
		{
			// Remaps every non-readonly instance field, private ones too, of types outside this
			// assembly; Unity's Instantiate copies only serialized fields.
			for (Type t = value.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(value, Remap(f.GetValue(value), map, depth + 1));
		}
	}
}
