// Helpers for building objects in code as a scene or prefab would hold them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Parenting keeps the local transform, and localPosition is set after parenting, so the
    /// position is relative to the parent; with a null parent it is the world position, zero by
    /// default.
    /// </summary>
    public static GameObject Child(string name, GameObject parent, Vector3 localPosition = default, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>
    /// The RectTransform is in the constructor's component list, so the object is a UI element from
    /// the start.
    /// </summary>
    public static GameObject UI(string name, GameObject parent) => Child(name, parent, Vector3.zero, typeof(RectTransform));

    public static Slider Slider(string name, GameObject parent, float max)
    {
        var slider = UI(name, parent).AddComponent<Slider>();
        slider.maxValue = max;
        return slider;
    }

    public static Button Button(string name, GameObject parent, UnityEngine.Object target, string method, object argument = null)
    {
        var button = UI(name, parent).AddComponent<Button>();
        button.onClick.AddPersistentListener(target, method, argument);
        return button;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        var box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    public static RuntimeAnimatorController Clips(params (string state, string function, float time)[] events)
    {
        var controller = new RuntimeAnimatorController { name = "Clips" };
        var clips = new AnimationClip[events.Length];
        // One clip per tuple, named after the state, each with a single event calling the function
        // at the given time; e.g. ("SHOOT", "ejectShell", 0) gives a clip SHOOT that fires
        // ejectShell at time 0.
        for (int i = 0; i < events.Length; i++)
        {
            clips[i] = new AnimationClip { name = events[i].state };
            clips[i].AddEvent(new AnimationEvent { functionName = events[i].function, time = events[i].time });
        }
        controller.animationClips = clips;
        return controller;
    }

    /// <summary>Sets a private serialized field or property, as the inspector would.</summary>
    public static void Set(object target, string name, object value)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Walks up the base types because GetField on a derived type does not return a private
        // field declared in a base class; at each level it tries the plain name first, then the
        // auto-property's backing field name.
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, all) ?? t.GetField("<" + name + ">k__BackingField", all);
            if (field != null)
            {
                field.SetValue(target, value);
                return;
            }
        }
        // Reached only when no type in the chain has either field.
        throw new MissingFieldException(target.GetType().Name, name);
    }
}
