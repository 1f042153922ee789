// Stand-in for Unity's Resources (not Unity): the assets the host filed under a path.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object
            => Engine.resources.TryGetValue(path, out List<Object> found) ? found.OfType<T>().ToArray() : new T[0];
    }
}
