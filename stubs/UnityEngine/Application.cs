// Stand-in for Unity's Application (not Unity): Quit raises quitting for the host.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        internal static Action quittingHandlers { set { quitting = value; } }

        public static void Quit() => quitting?.Invoke();
    }
}
