// Stand-in for the Unity engine's built-in components and services (not Unity itself): Transform
// with its parent chain, and audio, camera, light, physics bodies, text meshes, animations, input
// and the immediate-mode GUI, each storing what the scripts set. No sound, picture or physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 localPositionValue;
        Quaternion localRotationValue = Quaternion.identity;
        Vector3 localScaleValue = Vector3.one;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        /// <summary>Setting the parent keeps the world position, rotation and scale, as in Unity.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                AttachTo(value);
                position = p;
                rotation = r;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }

        internal void AttachTo(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 v = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            if ((worldPosition - position).magnitude > 1e-5f) rotation = Quaternion.LookRotation(worldPosition - position);
        }

        /// <summary>
        /// Only direct children are searched, by exact name, so a path such as "Arm/Hand" finds
        /// nothing here, unlike Unity's Transform.Find, which follows a slash-separated path.
        /// </summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// The rect is sizeDelta centred on the origin. Unity gives that only for a centred pivot
        /// with anchors at one point, and otherwise shifts or sizes the rect by its pivot and
        /// anchors.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Material : Object { public Texture mainTexture; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays, so isPlaying stays true until Pause; in Unity it turns false when a clip
        /// that is not looping ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Rigidbody : Component
    {
        Vector3 accumulatedForce;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        /// <summary>
        /// Forces are only summed for GetAccumulatedForce, a member that Unity's Rigidbody lacks.
        /// Velocity never changes here, while in Unity the physics step applies each force.
        /// </summary>
        public void AddForce(Vector3 force) { accumulatedForce = accumulatedForce + force; }
        public Vector3 GetAccumulatedForce() { return accumulatedForce; }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 relativeForce;
    }

    public class Collider : Behaviour { }

    public static class Physics
    {
        /// <summary>No collisions are simulated, so there is nothing to ignore.</summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        internal bool playing;
    }

    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }
        public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
        /// <summary>
        /// Play marks a state as playing and no state ever finishes, so IsPlaying stays true; in
        /// Unity a clip that is not looping stops at its end.
        /// </summary>
        public bool Play(string animation)
        {
            states.ForEach(s => s.playing = s.name == animation);
            return this[animation] != null;
        }
        public bool IsPlaying(string name) { return this[name] != null && this[name].playing; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>The fingers on the screen, set by the host.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
    }

    public static class GUI
    {
        /// <summary>True in the frame in which the host clicked the button with this label.</summary>
        public static bool Button(Rect position, string text) { return EngineHost.clicks.Contains(text); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { listeners.ToList().ForEach(l => l()); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        /// <summary>Sizes the image to its sprite; there are no sprite sizes here.</summary>
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        /// <summary>Gives the control the focus; no focus is drawn here.</summary>
        public void Select() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        [NonSerialized] ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } }
    }
}
