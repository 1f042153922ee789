// Stand-in for SensorToolkit's TriggerSensor, a bought asset (not the asset): the objects on the
// layers of its mask, outside its own hierarchy, whose colliders are inside its trigger collider,
// in the order they came; OnDetected when one is added.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SensorToolkit
{
    public class TriggerSensor : MonoBehaviour
    {
        public LayerMask detectionLayers;
        public UnityEvent OnDetected = new UnityEvent();

        public List<GameObject> DetectedObjects { get; } = new List<GameObject>();

        internal void Sense(List<Collider> colliders)
        {
            Collider own = GetComponent<Collider>();
            var seen = new List<GameObject>();
            if (own && own.enabled)
                foreach (Collider c in colliders)
                    if ((detectionLayers & (1 << c.gameObject.layer)) != 0 && c.transform.root != transform.root && own.Overlaps(c))
                        seen.Add(c.gameObject);
            DetectedObjects.RemoveAll(go => !seen.Contains(go));
            foreach (GameObject go in seen)
                if (!DetectedObjects.Contains(go))
                {
                    DetectedObjects.Add(go);
                    OnDetected.Invoke();
                }
        }
    }
}
