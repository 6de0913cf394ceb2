// Stand-in for the Unity engine (not the engine): plain-state components (navigation, animation, physics, audio, camera, assets).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public float mass = 1f;
        public Vector3 velocity, angularVelocity;
        static Vector3 Delta(Vector3 f, ForceMode m, float mass) =>
            m == ForceMode.Force ? f / mass * Time.deltaTime : m == ForceMode.Acceleration ? f * Time.deltaTime : m == ForceMode.Impulse ? f / mass : f;
        /// <summary>
        /// Only AddForce and AddTorque change velocity here, and nothing moves the body by its
        /// velocity or applies gravity, unlike Unity's physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += Delta(force, mode, mass); }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += Delta(torque, mode, mass); }
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque(new Vector3(x, y, z), mode);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        /// <summary>
        /// A parameter that was never set reads false silently, whereas Unity also logs a warning
        /// that the parameter does not exist.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => bools[name] = true;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var o in Engine.objects)
                    if (o.Live && o.tag == "MainCamera" && o.GetComponent<Camera>() is Camera c && c.enabledF) return c;
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> PlayedOneShots = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => PlayedOneShots.Add(clip);
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool hasDest;
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        public Vector3 destination { get => hasDest ? dest : transform.position; set { dest = value; hasDest = true; } }
        public float remainingDistance => hasDest ? Vector3.Distance(transform.position, dest) : 0f;
        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;
        internal void Tick()
        {
            // The agent moves at full speed in a straight line onto dest, ignoring the navmesh,
            // stoppingDistance and acceleration that Unity's agent applies.
            if (hasDest && !isStopped) transform.position = Vector3.MoveTowards(transform.position, dest, speed * Time.deltaTime);
        }
    }
}
