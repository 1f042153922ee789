// Stand-in for Unity's UnityEvent (not Unity): the calls wired in the inspector (an object, a method
// name and an optional argument), copied with the object as Unity's are.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        [SerializeField] List<Object> targets = new List<Object>();
        [SerializeField] List<string> methods = new List<string>();
        [SerializeField] List<object> arguments = new List<object>();

        /// <summary>Wires a call as the inspector does (the stand-in's own, for the host).</summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            targets.Add(target);
            methods.Add(methodName);
            arguments.Add(argument);
        }

        public void Invoke()
        {
            for (int i = 0; i < targets.Count; i++)
            {
                if (!targets[i]) continue;
                MethodInfo method = null;
                for (Type t = targets[i].GetType(); method is null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == methods[i] && m.GetParameters().Length == (arguments[i] is null ? 0 : 1));
                try
                {
                    method.Invoke(targets[i], arguments[i] is null ? null : new[] { arguments[i] });
                }
                catch (TargetInvocationException e)
                {
                    Engine.Report(e.InnerException);
                }
            }
        }
    }
}
