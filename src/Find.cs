/*
 * Static lookups that walk the transform hierarchy: upward from a transform through its parents,
 * or downward through every descendant. The upward search checks the starting transform first,
 * while both downward searches start with its children and never test the transform itself. The
 * downward searches are depth first, finishing each child's whole subtree before moving to the
 * next sibling. When nothing matches, they return null or default.
 */
using UnityEngine;

namespace Leviathan
{
    public static class Find
    {
        //the component on this transform or its nearest parent
        public static T FindInParent<T>(Transform transform)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }

        //the child of that name at any depth, inactive ones too
        public static GameObject FindChild(Transform transform, string name)
        {
            foreach (Transform child in transform)
            {
                if (child.name == name)
                {
                    return child.gameObject;
                }
                // Because a child's subtree is searched before its later siblings, a matching
                // grandchild under the first child is returned ahead of a matching second child.
                GameObject found = FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        //the first component of that type below this transform
        public static T FindChild<T>(Transform transform)
        {
            foreach (Transform child in transform)
            {
                T component = child.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
                component = FindChild<T>(child);
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }
    }
}
