// Stand-in for the Unity engine: values, physics, animation, particles, JSON, UI and audio, written from
// what the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0f, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public class SerializeField : Attribute { }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    /// <summary>Moves its transform by its velocity at each fixed step.</summary>
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Nothing in this stub reads gravityScale: bodies move only by velocity, whereas in Unity
        /// a body with gravityScale 1 also falls under gravity.
        /// </summary>
        public float gravityScale = 1f;
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
    }

    public class ParticleSystem : Component
    {
        Color startColor = new Color(1f, 1f, 1f, 1f);
        public MainModule main => new MainModule(this);

        /// <summary>Writes through to its system.</summary>
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) => this.system = system;
            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft writes public properties as well as fields, while Unity's JsonUtility writes
        /// only serializable fields.
        /// </summary>
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        /// <summary>Fills the fields without calling a constructor; text that is not valid JSON throws
        /// ArgumentException.</summary>
        public static T FromJson<T>(string json)
        {
            var obj = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            try { JsonConvert.PopulateObject(json, obj); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            return obj;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        /// <summary>The button that has the focus.</summary>
        public static Button selected;
        public Action onClick;

        public void Select() => selected = this;

        /// <summary>Shows the button highlighted: nothing is drawn here.</summary>
        public void OnSelect(object eventData) { }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true returned, while Unity's AudioMixer.SetFloat returns false
        /// for a name that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
