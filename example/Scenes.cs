using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What Unity's scene files would hold, made in code: each scene's builder and a small helper that
/// gives a component the child objects its empty fields reference, named after the fields.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Objects that a field of their type points at instead of a new child (the scene's single ones).
    /// </summary>
    static readonly Dictionary<Type, object> shared = new Dictionary<Type, object>();

    public static void Register()
    {
        Host.RegisterScene("Campaign", () => { shared.Clear(); BuildCampaign(); });
        Host.RegisterScene("Menu", () => { shared.Clear(); BuildMenu(); });
        Host.RegisterScene("Game", () => { shared.Clear(); BuildGame(); });
        Host.RegisterScene("Champions", () => { shared.Clear(); BuildChampions(); });
        Host.RegisterScene("Defeat", () => { shared.Clear(); BuildDefeat(); });
    }

    /// <summary>
    /// A new inactive object with component T under parent, its fields filled; activate the root when
    /// the scene is built, so Awake and OnEnable see the fields as Unity's loaded scene would.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return (T)Make(typeof(T), name, parent, active, 0);
    }

    static Component Make(Type type, string name, Transform parent, bool active, int depth)
    {
        GameObject go = new GameObject(name);
        go.SetActive(parent != null && active);
        if (parent != null) go.transform.SetParent(parent);
        Component c = type == typeof(Transform) ? go.transform : go.AddComponent(type);
        Wire(c, depth);
        return c;
    }

    /// <summary>
    /// Fills the null component and object fields of c with children named after the fields, and its
    /// null lists and arrays with empty ones, as a scene's saved fields are.
    /// </summary>
    public static void Wire(Component c, int depth = 0)
    {
        if (depth > 4) return;
        for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeFieldAttribute>() == null) continue;
                object value = f.GetValue(c);
                if (value != null && !(value is UnityEngine.Object o && !o)) continue;
                if (shared.TryGetValue(f.FieldType, out object one))
                {
                    f.SetValue(c, one);
                }
                else if (f.FieldType.IsArray)
                {
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, Make(typeof(Transform), f.Name, c.transform, true, depth + 1).gameObject);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                {
                    f.SetValue(c, Make(f.FieldType, f.Name, c.transform, true, depth + 1));
                }
            }
        }
    }

    /// <summary>
    /// Makes obj the one that every later field of type T refers to.
    /// </summary>
    public static T Share<T>(T obj)
    {
        shared[typeof(T)] = obj;
        return obj;
    }

    /// <summary>
    /// Puts a panel's contents inside it, so they hide with it.
    /// </summary>
    static void Into(Component panel, params Component[] contents)
    {
        foreach (Component c in contents) c.transform.SetParent(panel.transform);
    }

    /// <summary>
    /// The path that Host.Click takes: "name#n" for the n-th of active siblings of the same name.
    /// </summary>
    public static string PathOf(Transform t)
    {
        if (t.parent == null) return t.name;
        int same = 0;
        foreach (Transform s in t.parent)
        {
            if (s == t) break;
            if (s.name == t.name && s.gameObject.activeSelf) same++;
        }
        return PathOf(t.parent) + "/" + t.name + (same > 0 ? "#" + same : "");
    }
}
