// Stand-in of the Unity engine, not the engine: rendering, animation, physics and audio components.
// Nothing is drawn, animated or heard: each keeps what it was last told, so that it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Mesh : Object {
        public Vector3[] vertices = new Vector3[0];
    }

    public class MeshFilter : Component {
        public Mesh mesh;
    }

    public class Material : Object {
        internal Renderer owner;
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string property, Color color) { colors[property] = color; }
    }

    public class Renderer : Component {
        public bool enabled = true;
        Material ownMaterial;
        /// <summary>The renderer's own copy, as in Unity: a clone gets its own.</summary>
        public Material material => ownMaterial != null && ownMaterial.owner == this ? ownMaterial : ownMaterial = new Material { owner = this };
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Animator : Behaviour {
        public string state;
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
    }

    public class Animation : Behaviour {
        public string playing;
        public readonly List<string> queued = new List<string>();
        public void Play(string clip) { playing = clip; queued.Clear(); }
        public void PlayQueued(string clip) { queued.Add(clip); }
    }

    public class ParticleSystem : Component {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    /// <summary>Its position and rotation are its object's.</summary>
    public class Rigidbody : Component {
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }

    public class Collider : Component {
        public bool isTrigger;
    }

    public class SphereCollider : Collider {
        public float radius = 0.5f;
    }

    public class TextAsset : Object {
        public string text;
    }

    public class AudioClip : Object { }

    /// <summary>The speaker's stand-in: says the clip's name on standard output.</summary>
    public class AudioSource : Behaviour {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
    }
}

namespace UnityEngine.Audio {
    public class AudioMixer : Object {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.UI { }
