using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Small helpers the host uses to lay out the plainest object trees the scripts look up.
/// </summary>
public static class Build
{
    /// <summary>A new object under parent (or a root), at a local position.</summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>Sets a field, public or serialized private, declared on the object's type or a base.</summary>
    public static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                f.SetValue(f.IsStatic ? null : target, value);
                return;
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>A blank sprite that only carries its name.</summary>
    public static Sprite Sprite(string name)
    {
        Sprite s = UnityEngine.Sprite.Create(null, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    /// <summary>Blank sprites named prefix0, prefix1, ...</summary>
    public static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] arr = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            arr[i] = Sprite(prefix + i);
        }
        return arr;
    }

    /// <summary>A blank material that only carries its name.</summary>
    public static Material Material(string name)
    {
        Material m = new Material((Shader)null);
        m.name = name;
        return m;
    }

    /// <summary>A prefab: an object tree that is never live; Instantiate and Resources.Load give it out.</summary>
    public static GameObject Prefab(string path, Action<GameObject> build)
    {
        return EngineHost.Prefab(path, build);
    }
}
