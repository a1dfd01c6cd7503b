// Stand-in for the Unity engine's value types, assets and built-in components, with UnityEngine.UI
// and UnityEngine.Audio; not Unity. Only the members the game's scripts call. Nothing is drawn or
// played: art is a named placeholder, sounds and animator flags print a line.
using System;
using UnityEngine.Audio;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };

        /// <summary>The rotation that turns forward (z) toward the direction, keeping up (y) upright: yaw, then pitch.</summary>
        internal static Quaternion LookRotation(Vector3 direction)
        {
            double yaw = Math.Atan2(direction.x, direction.z) / 2;
            double pitch = -Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z)) / 2;
            return new Quaternion
            {
                x = (float)(Math.Cos(yaw) * Math.Sin(pitch)),
                y = (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                z = (float)(-Math.Sin(yaw) * Math.Sin(pitch)),
                w = (float)(Math.Cos(yaw) * Math.Cos(pitch)),
            };
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
    }

    public class Material : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioMixerGroup outputAudioMixerGroup;

        public void Play() => Console.WriteLine("Sound " + name + " plays");
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) => Console.WriteLine("Animator " + gameObject.name + ": " + name + " = " + value);
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes;
    }

    public class SplatPrototype
    {
        public Texture2D texture;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }

    public class Slider : Component
    {
        float current;

        /// <summary>The handler that the scene ties to the slider; it runs whenever the value changes.</summary>
        public Action<float> onValueChanged;

        public float value
        {
            get => current;
            // Unlike Unity's Slider, which clamps a new value to its minValue..maxValue range
            // before storing it, this stub keeps any value as given, so a setting such as -20 is
            // stored and passed to the handler unchanged.
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged?.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public bool SetFloat(string name, float value)
        {
            Console.WriteLine("Mixer " + name + " = " + value);
            // Always returns true, even for a name that is not an exposed parameter, whereas
            // Unity's AudioMixer.SetFloat returns false when the exposed parameter is not found.
            return true;
        }
    }

    public class AudioMixerGroup : Object
    {
    }
}
