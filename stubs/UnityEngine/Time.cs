// Stand-in for Unity's Time (not Unity): every frame is one fixed step of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }
}
