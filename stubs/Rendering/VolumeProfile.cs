// Stand-in for the render pipeline's VolumeProfile (not Unity): a list of effects.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();

        /// <summary>
        /// Adding a type that is already present adds a second copy here, whereas URP's
        /// VolumeProfile throws.
        /// </summary>
        public T Add<T>() where T : VolumeComponent, new()
        {
            var component = CreateInstance<T>();
            components.Add(component);
            return component;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.Find(c => c is T) as T;
            return !(component is null);
        }
    }
}
