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

// Particles are not drawn: a system keeps whether it plays or is paused and its modules' settings.
public class ParticleSystem : Component
{
    private bool emissionEnabled = true;
    private MinMaxCurve rate = 10f;
    private MinMaxGradient color = Color.white;
    // Plays from the start, as with Unity's Play On Awake.
    private bool playing = true;
    private bool paused;

    public bool isPlaying => playing && emissionEnabled;
    public bool isPaused => paused;
    public EmissionModule emission => new EmissionModule(this);
    public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);

    // As in Unity, a simulated system is left paused.
    public void Simulate(float t, bool withChildren = true, bool restart = true, bool fixedTimeStep = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            ps.playing = false;
            ps.paused = true;
        }
    }

    public void Stop(bool withChildren = true)
    {
        foreach (ParticleSystem ps in Systems(withChildren))
        {
            ps.playing = ps.paused = false;
        }
    }

    // No particles are kept, so there are none to clear.
    public void Clear(bool withChildren = true)
    {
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
