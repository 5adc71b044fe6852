// Stand-in for the Unity engine's math, components and services that the scripts call: plain
// values with the real math, and no physics, rendering or sound behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Transform parent;
        /// <summary>Rotation as Euler angles in degrees, each from 0 to 360.</summary>
        public Vector3 eulerAngles;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
            eulerAngles = new Vector3();
            Rotate((float)pitch, (float)yaw, 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 e = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
            eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
    }

    public enum ForceMode
    {
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Mode and mass are ignored. Unity's Impulse changes velocity by force divided by
            // mass, which matches this only at Unity's default mass of 1.
            velocity = velocity + force;
        }
    }

    public class Animation : Component
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            // Returns true for any name here; Unity's Animation.Play returns false when no clip of
            // that name can be played.
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip
    {
        public string name;
    }

    public class Sprite
    {
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("Sound played: " + clip?.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.pressed.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return Host.axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Replaces the scene: the old one's objects get no more messages or coroutines.</summary>
        public static void LoadLevel(int index)
        {
            // The old objects get no OnDisable or OnDestroy here, unlike Unity, which sends them
            // when a scene is unloaded.
            loadedLevel = index;
            GameObject.scene = new List<GameObject>();
            Host.loads++;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opened URL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application quit");
        }
    }
}
