// Stand-in for the Unity engine: the scene, messages sent by reflection, coroutines, destruction and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static bool deferring;
		static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();

		// Bumped when components come or go or a parent changes: the scene lists below are remade.
		internal static int version;
		static readonly Dictionary<Type, KeyValuePair<int, System.Array>> scene = new Dictionary<Type, KeyValuePair<int, System.Array>>();

		// The scene's (not the prefabs') components of type T in creation order, as of now.
		internal static T[] Scene<T>() where T : Component
		{
			KeyValuePair<int, System.Array> cached;
			if (scene.TryGetValue(typeof(T), out cached) && cached.Key == version) return (T[])cached.Value;
			List<T> l = new List<T>();
			foreach (Component c in components)
			{
				T t = c as T;
				if (t != null && !c.destroyed && c.go.inScene) l.Add(t);
			}
			T[] a = l.ToArray();
			scene[typeof(T)] = new KeyValuePair<int, System.Array>(version, a);
			return a;
		}
		internal static IEnumerable<Component> SceneComponents()
		{
			foreach (Component c in Scene<Component>()) if (!c.destroyed) yield return c;
		}
		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (MonoBehaviour b in Scene<MonoBehaviour>()) if (!b.destroyed) yield return b;
		}

		internal static bool NameMatches(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
			return false;
		}
		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("No component type named " + name);
		}

		// Brings the messages of every component under go in line with its state:
		// Awake on first activation, OnEnable/OnDisable when "enabled and active" changes.
		internal static void Refresh(GameObject go)
		{
			if (go == null || deferring || !go.inScene) return;
			RefreshTree(go.transform);
		}
		static void RefreshTree(Transform t)
		{
			GameObject go = t.gameObject;
			if (go.destroyed) return;
			bool active = go.activeInHierarchy && go.inScene;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || awakening.Contains(c)) continue;
				MonoBehaviour b = c as MonoBehaviour;
				if (active && !c.awoken)
				{
					c.awoken = true;
					if (b != null) SendAwake(b);
					if (c.destroyed || !go.activeInHierarchy) { active = go.activeInHierarchy; continue; }
				}
				Behaviour be = c as Behaviour;
				if (be == null) continue;
				bool live = active && be.mEnabled && be.awoken;
				if (live == be.live) continue;
				be.live = live;
				if (b == null) { be.OnLive(live); continue; }
				Messages.Send(b, live ? "OnEnable" : "OnDisable", null);
			}
			if (!active) foreach (Component c in go.components) if (c is MonoBehaviour) Coroutines.StopAll((MonoBehaviour)c);
			foreach (Transform child in t.children.ToArray()) RefreshTree(child);
		}

		// A component's own OnEnable waits until its Awake has returned.
		static readonly HashSet<Component> awakening = new HashSet<Component>();
		static void SendAwake(MonoBehaviour b)
		{
			awakening.Add(b);
			try { Messages.Send(b, "Awake", null); }
			finally { awakening.Remove(b); }
		}

		// After Host.Load's build: Awake then OnEnable for each active component in creation order.
		internal static void AwakeAll()
		{
			List<Component> list = components.FindAll(c => !c.destroyed && c.go.inScene);
			list.Sort((a, b) => a.order.CompareTo(b.order));
			foreach (Component c in list)
			{
				if (c.destroyed || !c.go.activeInHierarchy) continue;
				MonoBehaviour b = c as MonoBehaviour;
				if (!c.awoken)
				{
					c.awoken = true;
					if (b != null) SendAwake(b);
				}
				Behaviour be = c as Behaviour;
				if (be != null && !be.live && be.mEnabled && !c.destroyed && c.go.activeInHierarchy)
				{
					be.live = true;
					if (b != null) Messages.Send(b, "OnEnable", null);
					else be.OnLive(true);
				}
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (!Object.Alive(obj)) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'."); return; }
			pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
		}
		internal static void ProcessDestroyQueue()
		{
			foreach (KeyValuePair<Object, double> p in pendingDestroy.ToArray())
			{
				if (p.Value > Time.timeD) continue;
				pendingDestroy.Remove(p);
				DestroyNow(p.Key);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				bool wasActive = go.activeInHierarchy && go.inScene;
				foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
				if (wasActive) foreach (Component c in go.components.ToArray()) Disable(c);
				foreach (Component c in go.components.ToArray()) Kill(c);
				if (go.transform.mParent != null) go.transform.mParent.children.Remove(go.transform);
				go.transform.mParent = null;
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp.go != null && comp.go.activeInHierarchy && comp.go.inScene) Disable(comp);
				Kill(comp);
				if (comp.go != null) comp.go.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}
		static void Disable(Component c)
		{
			Behaviour be = c as Behaviour;
			if (be == null || !be.live) return;
			be.live = false;
			if (be is MonoBehaviour) Messages.Send((MonoBehaviour)be, "OnDisable", null);
			else be.OnLive(false);
		}
		static void Kill(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Coroutines.StopAll(b);
				if (b.awoken && !b.destroyed) Messages.Send(b, "OnDestroy", null);
			}
			c.destroyed = true;
			components.Remove(c);
			version++;
		}

		// The scene ends: every live script is disabled, then everything is gone.
		internal static void Clear()
		{
			foreach (GameObject g in objects.ToArray())
			{
				// Scripts are disabled here but get no OnDestroy. When Unity unloads a scene, it
				// also sends OnDestroy to every script that was awoken.
				foreach (Component c in g.components.ToArray()) { Disable(c); c.destroyed = true; }
				g.destroyed = true;
			}
			objects.Clear();
			components.Clear();
			version++;
			pendingDestroy.Clear();
			Coroutines.Clear();
			deferring = false;
		}
	}

	// Finds and calls the message methods (any visibility, most derived first).
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static readonly List<Exception> errors = new List<Exception>();

		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			MethodInfo m;
			if (cache.TryGetValue(key, out m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo zero = null, one = null;
				foreach (MethodInfo mi in t.GetMethods(flags))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
					int n = mi.GetParameters().Length;
					if (n == 0) zero = mi; else if (n == 1) one = mi;
				}
				m = withArg ? (one ?? zero) : (zero ?? one);
				if (m != null) break;
			}
			cache[key] = m;
			return m;
		}

		// Calls the method; an exception is reported like Unity does (logged) and the frame goes on.
		internal static object Invoke(MonoBehaviour b, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(b.GetType(), name, withArg && arg != null);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		// Sends a message; a message that returns IEnumerator runs as a coroutine.
		internal static void Send(MonoBehaviour b, string name, object arg)
		{
			object r = Invoke(b, name, arg, true);
			IEnumerator e = r as IEnumerator;
			if (e != null) Coroutines.Start(b, e, null);
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!Object.Alive(owner) || !owner.go.activeInHierarchy || !owner.go.inScene)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + (Object.Alive(owner) ? owner.name : "") + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.method = method;
			running.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Messages.Report(e); more = false; }
			if (c.done) return;
			if (!more) { Finish(c); return; }
			object y = c.routine.Current;
			c.wait = y;
			c.waitFrame = Time.frameCount;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) c.waitUntil = Time.timeD + w.seconds;
			IEnumerator nested = y as IEnumerator;
			if (nested != null) c.wait = Start(c.owner, nested, null);
			Coroutine inner = c.wait as Coroutine;
			if (inner != null && inner.done) c.wait = null;
			else if (inner != null) inner.parent = c;
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			running.Remove(c);
			Coroutine p = c.parent;
			if (p != null && !p.done && p.wait == c) Step(p);
			foreach (Coroutine o in running.ToArray()) if (!o.done && o.wait == c) Step(o);
		}

		// Resumes what waits on null, seconds, a finished load or download (after Update).
		internal static void ResumeUpdate()
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done || c.wait is WaitForEndOfFrame || c.wait is Coroutine) continue;
				if (c.waitFrame >= Time.frameCount) continue;
				if (c.wait is WaitForSeconds && Time.timeD < c.waitUntil) continue;
				if (c.wait is WWW && !((WWW)c.wait).isDone) continue;
				if (c.wait is AsyncOperation && !((AsyncOperation)c.wait).isDone) continue;
				Step(c);
			}
			running.RemoveAll(c => c.done);
		}
		internal static void ResumeEndOfFrame()
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done || !(c.wait is WaitForEndOfFrame)) continue;
				Step(c);
			}
			running.RemoveAll(c => c.done);
		}
		internal static void Stop(MonoBehaviour owner, string method)
		{
			foreach (Coroutine c in running.ToArray()) if (c.owner == (object)owner && c.method == method) c.done = true;
		}
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in running.ToArray()) if (c.owner == (object)owner) c.done = true;
		}
		internal static void Clear()
		{
			foreach (Coroutine c in running) c.done = true;
			running.Clear();
		}
	}

	// Instantiate: deep copy of a hierarchy; references inside it are pointed at the copies.
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).go : null;
			if (srcGo == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				Dictionary<object, object> m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				m[original] = copy;
				CopyFields(original, copy, typeof(Object), m);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasDeferring = Engine.deferring;
			Engine.deferring = true;
			GameObject root;
			try
			{
				root = CopyTree(srcGo, map);
				foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				{
					Component sc = p.Key as Component;
					if (sc != null && !(sc is Transform)) CopyFields(sc, p.Value, typeof(Component), map);
				}
				root.name = srcGo.name + "(Clone)";
				root.transform.position = position ?? srcGo.transform.position;
				root.transform.rotation = rotation ?? srcGo.transform.rotation;
			}
			finally { Engine.deferring = wasDeferring; }
			Engine.Refresh(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.self = src.self;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				Behaviour sb = c as Behaviour;
				if (sb != null) ((Behaviour)n).mEnabled = sb.mEnabled;
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform.mParent = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}

		static readonly BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Copies every instance field declared below stopAt (the engine's own bookkeeping stays).
		static void CopyFields(object src, object dst, Type stopAt, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != stopAt && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(all))
				{
					// Private fields without SerializeField are copied here too. Unity's
					// Instantiate copies only the fields it serializes, so on a Unity clone such a
					// field keeps its initializer value.
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					object v = f.GetValue(src);
					object nv;
					if (TryCopy(v, map, out nv)) f.SetValue(dst, nv);
				}
			}
		}

		// false when the value is of a kind Unity would not copy (the fresh copy keeps its own).
		static bool TryCopy(object v, Dictionary<object, object> map, out object result)
		{
			result = v;
			if (v == null) return true;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return true;
			object mapped;
			if (map.TryGetValue(v, out mapped)) { result = mapped; return true; }
			if (v is Object) return true;
			Array a = v as Array;
			if (a != null)
			{
				// A multidimensional array is shared with the original here. Unity does not
				// serialize such arrays, so its clone keeps the array its own initializer made.
				if (a.Rank != 1) return true;
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					na.SetValue(TryCopy(a.GetValue(i), map, out e) ? e : null, i);
				}
				result = na;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
				{
					object ne;
					nl.Add(TryCopy(e, map, out ne) ? ne : null);
				}
				result = nl;
				return true;
			}
			// Delegates are copied here, with invocation targets inside the copied hierarchy
			// pointed at their copies. Unity does not serialize plain delegate fields, so on its
			// clones they keep their initial value.
			Delegate d = v as Delegate;
			if (d != null)
			{
				Delegate r = null;
				foreach (Delegate part in d.GetInvocationList())
				{
					object target;
					Delegate np = part;
					if (part.Target != null && map.TryGetValue(part.Target, out target))
						np = Delegate.CreateDelegate(part.GetType(), target, part.Method);
					r = Delegate.Combine(r, np);
				}
				result = r;
				return true;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false))
			{
				if (t.IsGenericType || typeof(IEnumerable).IsAssignableFrom(t)) return false;
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				// The map turns an instance referenced from two fields into one shared copy, and
				// it lets cycles close. Unity copies each such reference as a separate instance
				// and stops at a serialization depth limit.
				map[v] = n;
				CopyFields(v, n, typeof(object), map);
				result = n;
				return true;
			}
			return false;
		}
	}
}
