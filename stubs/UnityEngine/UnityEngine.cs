// Stand-in for the engine's UnityEngine assembly: only the members that the scripts in src/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public Transform transform = new Transform();
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // null when there is none
        public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

        // an engine object tests false when it is null
        public static implicit operator bool(GameObject gameObject) => gameObject != null;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public Vector3 linearVelocity;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step,
                current.z + (target.z - current.z) * step);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { A, D, W, S, Q }

    public static class Input
    {
        // the keyboard is a device: the host says which keys are held in this frame
        public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    }

    public static class Time
    {
        // seconds, set by the host
        public static float deltaTime;
    }
}

namespace UnityEngine.Rendering.VirtualTexturing
{
    // Stands here only so that the namespace in testingCube's using line exists.
    internal class NamespacePlaceholder { }
}
