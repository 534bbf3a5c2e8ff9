// Stand-in for Unity's engine (UnityEngine): Animator (triggers only), ParticleSystem and its modules, Gradient, AudioSource and AudioClip (state only, no sound device). Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine;

// No controllers or clips are rebuilt: an Animator records the triggers it receives.
public class Animator : Behaviour
{
    private static readonly Dictionary<int, string> names = new();

    public string lastTrigger;

    public static int StringToHash(string name)
    {
        uint hash = 2166136261;
        foreach (char ch in name)
        {
            hash = (hash ^ ch) * 16777619;
        }
        names[(int)hash] = name;
        return (int)hash;
    }

    public void SetTrigger(string name) => lastTrigger = name;

    public void SetTrigger(int id) => lastTrigger = names.TryGetValue(id, out string name) ? name : id.ToString();
}

public class Gradient
{
}

// Particles are counted, not drawn: Simulate emits rate x time while emission is enabled.
public class ParticleSystem : Component
{
    private bool emissionEnabled = true;
    private MinMaxCurve rate = 10f;
    private bool colorEnabled;
    private MinMaxGradient color = Color.white;
    private bool playing;
    private float emitted;

    public float time { get; private set; }
    public bool isPlaying => playing && emissionEnabled;
    public EmissionModule emission => new EmissionModule(this);
    public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);

    public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            if (restart)
            {
                ps.time = 0;
                ps.emitted = 0;
            }
            ps.time += t;
            ps.emitted += ps.emissionEnabled ? ps.rate.constantMax * t : 0;
            ps.playing = true;
        }
    }

    public void Play(bool withChildren = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            ps.playing = true;
        }
    }

    public void Stop(bool withChildren = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            ps.playing = false;
        }
    }

    public void Clear(bool withChildren = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            ps.emitted = 0;
        }
    }

    private ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

    public struct MinMaxCurve
    {
        public MinMaxCurve(float constant) => constantMax = constant;

        public float constantMax { get; set; }

        public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
    }

    public struct MinMaxGradient
    {
        public Gradient gradient { get; set; }
        public Color color { get; set; }

        public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient { gradient = gradient };
        public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
    }

    // Modules write through to their system, as Unity's do.
    public struct EmissionModule
    {
        private readonly ParticleSystem system;

        internal EmissionModule(ParticleSystem system) => this.system = system;

        public bool enabled
        {
            get { return system.emissionEnabled; }
            set { system.emissionEnabled = value; }
        }

        public MinMaxCurve rate
        {
            get { return system.rate; }
            set { system.rate = value; }
        }
    }

    public struct ColorOverLifetimeModule
    {
        private readonly ParticleSystem system;

        internal ColorOverLifetimeModule(ParticleSystem system) => this.system = system;

        public bool enabled
        {
            get { return system.colorEnabled; }
            set { system.colorEnabled = value; }
        }

        public MinMaxGradient color
        {
            get { return system.color; }
            set { system.color = value; }
        }
    }
}

public class AudioClip : Object
{
}

// No sound device: playing is a state; a one-shot leaves none.
public class AudioSource : Behaviour
{
    public AudioClip clip { get; set; }
    public bool mute { get; set; }
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = clip != null;

    public void Stop() => isPlaying = false;

    public void PlayOneShot(AudioClip clip)
    {
    }
}
