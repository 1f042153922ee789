// Stand-in for Unity's Animator (not Unity): plays named states of blank 1 s clips, sends their
// events to its object, holds parameters and IK goals. The state playing is not restarted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        float elapsed;
        Vector3 lookAtPosition;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<AvatarIKGoal, (float, float, Vector3, Quaternion)> goals = new Dictionary<AvatarIKGoal, (float, float, Vector3, Quaternion)>();

        /// <summary>The state playing (the stand-in's own, for the host's show).</summary>
        public string currentState { get; private set; }

        public float lookAtWeight { get; private set; }

        public void Play(string stateName)
        {
            if (stateName is null || stateName == currentState) return;
            currentState = stateName;
            elapsed = -1e-6f;
        }

        /// <summary>
        /// CrossFade and PlayInFixedTime switch states at once here, with no blend and ignoring
        /// duration and layer, whereas Unity's CrossFade blends over the given time.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) => Play(stateName);
        public void PlayInFixedTime(string stateName) => Play(stateName);
        /// <summary>
        /// This always returns false here, whereas Unity reports true while a layer blends between
        /// states.
        /// </summary>
        public bool IsInTransition(int layerIndex) => false;
        /// <summary>
        /// This does nothing here, whereas Unity's Animator.Update evaluates the animator forward
        /// by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }

        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;

        public void SetLookAtWeight(float weight) => lookAtWeight = weight;
        public void SetLookAtPosition(Vector3 lookAtPosition) => this.lookAtPosition = lookAtPosition;

        (float, float, Vector3, Quaternion) Goal(AvatarIKGoal goal)
            => goals.TryGetValue(goal, out var g) ? g : (0, 0, Vector3.zero, Quaternion.identity);

        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { var g = Goal(goal); g.Item1 = value; goals[goal] = g; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { var g = Goal(goal); g.Item2 = value; goals[goal] = g; }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { var g = Goal(goal); g.Item3 = goalPosition; goals[goal] = g; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { var g = Goal(goal); g.Item4 = goalRotation; goals[goal] = g; }
        public float GetIKPositionWeight(AvatarIKGoal goal) => Goal(goal).Item1;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => Goal(goal).Item3;

        /// <summary>Advances the clip playing, sends the events it passes, then OnAnimatorIK.</summary>
        internal void Step()
        {
            if (!isActiveAndEnabled || destroyed) return;
            if (!(currentState is null))
            {
                float before = elapsed;
                elapsed += Time.deltaTime;
                foreach (AnimationClip clip in runtimeAnimatorController?.animationClips ?? new AnimationClip[0])
                    if (clip.name == currentState)
                        foreach (AnimationEvent e in clip.events.ToArray())
                            if (Math.Floor(elapsed - e.time) > Math.Floor(before - e.time)) gameObject.SendMessage(e.functionName);
            }
            // OnAnimatorIK is sent on every step here, whereas Unity calls it only for layers that
            // have the IK pass turned on.
            if (isActiveAndEnabled) gameObject.SendMessage("OnAnimatorIK", 0);
        }
    }
}
