// Scene-building helpers for the host's scene builders (use with `using static Build;`). Builders run in
// Engine.Building mode, so Add/Fill finish before any Awake.
//   GameObject Ob(string name, Transform parent = null)  new object; under a Prefab() tree it is an asset too
//   GameObject Ob(string name, GameObject parent)
//   GameObject Prefab(string name)                       asset root (Engine.Prefab); children via Ob(.., prefab)
//   GameObject Prefab(string name, Action<GameObject> make)  shared asset, made once per Game.Start (cached
//       by name: the lobby and battle builders get the same one)
//   T Add<T>(GameObject go, params (string field, int n)[] sizes)   AddComponent + Fill
//   T Add<T>(GameObject go, Action<T> set, params ...)    AddComponent, set (inspector values), Fill
//   void Put(Component c, GameObject parent, params string[] fields)  blanks for those fields under parent
//   void Fill(Component c, params (string field, int n)[] sizes)    as Unity's serializer plus a wired scene:
//       null GameObject/Transform/engine-or-NGUI component field -> blank child named after the field (never
//       a game script); Sprite/AudioClip/Font/... -> blank asset; array -> new of length n if sizes names
//       it, null -> empty, then null elements -> blanks field0..; null string -> ""; null List<> -> empty; [Serializable] class -> new.
//       Skips static, non-public, and [HideInInspector] single refs.
//   GameObject[] Obs(string name, Transform parent, int n)  n blank children name0..name(n-1)
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Build
{
	static readonly HashSet<GameObject> assets = new HashSet<GameObject>();
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	static readonly Assembly engine = typeof(GameObject).Assembly;

	public static GameObject Ob(string name, GameObject parent) { return Ob(name, parent ? parent.transform : null); }

	public static GameObject Ob(string name, Transform parent = null)
	{
		for (Transform t = parent; t != null; t = t.parent) if (assets.Contains(t.gameObject)) return Engine.Prefab(name, parent);
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	public static GameObject Prefab(string name)
	{
		GameObject go = Engine.Prefab(name);
		assets.Add(go);
		return go;
	}

	// Made once per Game.Start: the first call runs make on the new asset, later calls return it.
	public static GameObject Prefab(string name, Action<GameObject> make)
	{
		if (made.TryGetValue(name, out GameObject go)) return go;
		made[name] = go = Prefab(name);
		make(go);
		return go;
	}

	public static void Clear() { assets.Clear(); made.Clear(); }

	public static T Add<T>(GameObject go, params (string field, int n)[] sizes) where T : Component
	{
		T c = go.AddComponent<T>();
		Fill(c, sizes);
		return c;
	}

	public static T Add<T>(GameObject go, Action<T> set, params (string field, int n)[] sizes) where T : Component
	{
		T c = go.AddComponent<T>();
		set(c);
		Fill(c, sizes);
		return c;
	}

	// Blank placeholders for the named fields of c, made under parent instead of under c.
	public static void Put(Component c, GameObject parent, params string[] fields)
	{
		foreach (string f in fields)
		{
			FieldInfo fi = c.GetType().GetField(f);
			fi.SetValue(c, Blank(fi.FieldType, f, parent.transform));
		}
	}

	public static GameObject[] Obs(string name, Transform parent, int n)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Ob(name + i, parent);
		return a;
	}

	public static void Fill(Component c, params (string field, int n)[] sizes)
	{
		for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				bool hidden = f.GetCustomAttribute<HideInInspector>() != null;
				Type ft = f.FieldType;
				object v = f.GetValue(c);
				if (ft.IsArray)
				{
					Type et = ft.GetElementType();
					Array a = (Array)v;
					foreach (var s in sizes) if (s.field == f.Name) a = Array.CreateInstance(et, s.n);
					if (a == null) a = Array.CreateInstance(et, 0);
					if (!et.IsValueType)
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Blank(et, f.Name + i, c.transform), i);
					f.SetValue(c, a);
				}
				else if (v != null) continue;
				else if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				else if (!hidden) f.SetValue(c, Blank(ft, f.Name, c.transform));
			}
	}

	static object Blank(Type t, string name, Transform parent)
	{
		if (t == typeof(GameObject)) return Ob(name, parent);
		if (t == typeof(Transform)) return Ob(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(t))
			return t.Assembly == engine && !t.IsAbstract ? Ob(name, parent).AddComponent(t) : null;
		if (typeof(UnityEngine.Object).IsAssignableFrom(t))
		{
			if (t.Assembly != engine || t.IsAbstract) return null;
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
		if (t.IsClass && t.IsDefined(typeof(SerializableAttribute)) && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
		return null;
	}
}
