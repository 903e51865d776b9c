// Plain stand-in for the Unity engine: the built-in components the scripts use. Not a renderer,
// physics engine, animation system or audio player: each keeps its state so that it can be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    /// <summary>Holds its velocity; nothing integrates it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force; }
    }

    /// <summary>A box centred on its object's position, the object's localScale its size.</summary>
    public class Collider2D : Behaviour { }

    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (GameObject go in Engine.scene)
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (c == null || !c.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                Vector3 p = go.transform.position, s = go.transform.localScale;
                if (Crosses(start, end, p.x - System.Math.Abs(s.x) / 2, p.x + System.Math.Abs(s.x) / 2, p.y - System.Math.Abs(s.y) / 2, p.y + System.Math.Abs(s.y) / 2))
                {
                    return new RaycastHit2D { collider = c };
                }
            }
            return new RaycastHit2D();
        }

        static bool Crosses(Vector2 a, Vector2 b, float minX, float maxX, float minY, float maxY)
        {
            float t0 = 0, t1 = 1;
            float[] d = { b.x - a.x, b.y - a.y }, from = { a.x, a.y }, lo = { minX, minY }, hi = { maxX, maxY };
            for (int i = 0; i < 2; i++)
            {
                if (d[i] == 0)
                {
                    if (from[i] < lo[i] || from[i] > hi[i]) return false;
                    continue;
                }
                float u = (lo[i] - from[i]) / d[i], v = (hi[i] - from[i]) / d[i];
                t0 = System.Math.Max(t0, System.Math.Min(u, v));
                t1 = System.Math.Min(t1, System.Math.Max(u, v));
            }
            return t0 <= t1;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) { return state == name; }
    }

    /// <summary>No controller asset: the triggers are kept, and the host sets the current state.</summary>
    public class Animator : Behaviour
    {
        internal HashSet<string> triggers = new HashSet<string>();
        List<string> setSinceShown = new List<string>();
        internal Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        /// <summary>Host side: the layer names of the controller, and the current state on layer 0.</summary>
        public List<string> layers = new List<string>();
        public string state = "";
        public float speed { get; set; } = 1f;

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            setSinceShown.Add(name);
        }

        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
        public int GetLayerIndex(string layerName) { return layers.IndexOf(layerName); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(layerIndex == 0 ? state : ""); }

        /// <summary>Host side: whether the trigger is set, and the triggers set since the last call.</summary>
        public bool HasTrigger(string name) { return triggers.Contains(name); }

        public List<string> TakeSetSinceShown()
        {
            List<string> list = setSinceShown.ToList();
            setSinceShown.Clear();
            return list;
        }

        internal override void Renew()
        {
            triggers = new HashSet<string>(triggers);
            setSinceShown = new List<string>();
            floats = new Dictionary<string, float>(floats);
            layerWeights = new Dictionary<int, float>(layerWeights);
            layers = layers.ToList();
        }
    }

    public class AudioClip : Object
    {
        public float length { get { return 30f; } }
    }

    /// <summary>
    /// Plays nothing: keeps its clip, whether it plays, its play time (advanced by the engine's
    /// frames, wrapping at the clip's length), and the last one-shot and its volume scale.
    /// </summary>
    public class AudioSource : Behaviour
    {
        AudioClip current;

        /// <summary>Another clip starts at 0.</summary>
        public AudioClip clip
        {
            get { return current; }
            set
            {
                if (value != current) time = 0;
                current = value;
            }
        }

        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        public float lastOneShotVolume { get; private set; }
        public int oneShots { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        /// <summary>One frame of play: a playing source's time advances and wraps at its clip's length.</summary>
        internal void Advance(float seconds)
        {
            if (isPlaying && current != null) time = (time + seconds) % current.length;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            lastOneShotVolume = volumeScale;
            oneShots++;
        }
    }

    public class Material
    {
        public Color color { get; set; }

        public Material(Color color) { this.color = color; }

        public override string ToString() { return "Material " + color; }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Material material { get; set; } = new Material(new Color(1, 1, 1, 1));

        internal override void Renew() { material = new Material(material.color); }
    }
}
