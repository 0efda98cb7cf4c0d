// Stand-in for the Unity engine's values, rendering, physics, animation and audio: plain stand-ins
// that keep their state and draw nothing. The audio device's stand-in prints each clip that starts.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    // The screen is the world seen straight on.
    public class Camera : Behaviour
    {
        public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    // A box centred on its object's position.
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 0);
    }

    public static class Physics
    {
        // Hits the nearest (lowest z) enabled collider on an active object whose box holds the point.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (GameObject go in Engine.objects)
            {
                Collider box = go.collider;
                if (box == null || !box.enabled || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                if (Math.Abs(ray.origin.x - p.x) > box.size.x / 2 || Math.Abs(ray.origin.y - p.y) > box.size.y / 2) continue;
                if (hit.transform == null || p.z < hit.transform.position.z) hit.transform = go.transform;
            }
            return hit.transform != null;
        }
    }

    // A blank placeholder with a name and a size.
    public class Sprite : Object
    {
        public Vector3 size;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            size = new Vector3(width, height, 0);
        }
    }

    public class Texture2D : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingLayerID;

        public Bounds bounds { get { return new Bounds { size = sprite == null ? new Vector3() : sprite.size }; } }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    // Plays by itself when its object first turns active; every clip lasts length seconds.
    public class Animation : Behaviour
    {
        public string clip;
        public float length;
        private float end;

        public bool isPlaying { get { return gameObject.activeInHierarchy && Time.time < end; } }

        public void Play(string animation)
        {
            clip = animation;
            end = Time.time + length;
            Debug.Log(gameObject.name + " plays " + animation);
        }

        private void Awake()
        {
            if (clip != null) Play(clip);
        }
    }

    public class AudioClip : Object
    {
    }

    // Prints each clip that starts, and nothing while muted.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        private bool muted;

        public bool isPlaying { get; private set; }

        public bool mute
        {
            get { return muted; }
            set
            {
                if (value != muted && isPlaying) Debug.Log("audio: " + clip.name + (value ? " muted" : " heard again"));
                muted = value;
            }
        }

        public void Play()
        {
            isPlaying = true;
            Sound(clip, volume);
        }

        public void Stop()
        {
            if (isPlaying && !muted) Debug.Log("audio: " + clip.name + " stops");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            Sound(oneShot, volume * volumeScale);
        }

        private void Sound(AudioClip played, float at)
        {
            if (!muted) Debug.Log("audio: " + played.name + (loop ? " (loop)" : "") + " at volume " + at);
        }
    }
}
