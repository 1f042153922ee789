// Stand-in for Unity's ExecuteAlways (not Unity): inert.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteAlways : Attribute
    {

    }
}
