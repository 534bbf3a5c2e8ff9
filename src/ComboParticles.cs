/*
 * Drives three child particle systems as combo feedback and steps them by hand with unscaled time,
 * so they advance regardless of Time.timeScale. UpCombo picks a gradient from the combo value,
 * recolors the bursts and two children, and fires burst1; its first call also starts the
 * during-combo effect. GotPerfect fires its own child. The flags these calls set tell Update which
 * systems to keep stepping each frame, and StopAllParticles clears everything so the next UpCombo
 * starts the during-combo effect again.
 */
using UnityEngine;

public class ComboParticles : MonoBehaviour
{ 
    /// <summary>
    /// Values double as indices into particles, so their order must match the child order: child 0
    /// UpCombo, 1 GotPerfect, 2 DuringCombo.
    /// </summary>
    enum ComboParticlesTypes
    {
        UpCombo,
        GotPerfect,
        DuringCombo
    }
    /// <summary>
    /// Ensures HavingCombo runs only once until StopAllParticles resets it.
    /// </summary>
    private bool _isComboActive;

    public ParticleSystem burst1;
    public ParticleSystem burst2;
    public Gradient grad2;
    public Gradient grad4;
    public Gradient grad8;

    private bool _goPerfect;
    private bool _havingCombo;
    private bool _upCombo;

    private ParticleSystem[] particles = new ParticleSystem[3];

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 3; i++)
        {
            // Needs at least three children, each carrying a ParticleSystem.
            particles[i] = transform.GetChild(i).GetComponent<ParticleSystem>();
        }
        _isComboActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (_havingCombo)
        {
            // With restart false, each call advances the system from its current state by one
            // frame of real time, including child systems.
            particles[(int)ComboParticlesTypes.DuringCombo].Simulate(Time.unscaledDeltaTime, true, false);
        }
        if (_goPerfect)
        {
            particles[(int)ComboParticlesTypes.GotPerfect].Simulate(Time.unscaledDeltaTime, true, false);
        }
        if (_upCombo)
        {
            particles[(int)ComboParticlesTypes.UpCombo].Simulate(Time.unscaledDeltaTime, true, false);
        }
    }

    public void UpCombo(int contCombo)
    {
        _upCombo = true;
        var colbur1 = burst1.colorOverLifetime;
        var colbur2 = burst2.colorOverLifetime;
        var col1 = particles[(int)ComboParticlesTypes.GotPerfect].colorOverLifetime;
        var col2 = particles[(int)ComboParticlesTypes.DuringCombo].colorOverLifetime;
       
        // Any value other than x2, x4 or x8 keeps the previous colors and still fires the burst.
        switch (contCombo)
        {
            case (int)Combo.x2:
                colbur1.color = grad2;
                colbur2.color = grad2;
                col1.color = grad2;
                col2.color = grad2;
                break;

            case (int)Combo.x4:
                colbur1.color = grad4;
                colbur2.color = grad4;
                col1.color = grad4;
                col2.color = grad4;
                break;

            case (int)Combo.x8:
                colbur1.color = grad8;
                colbur2.color = grad8;
                col1.color = grad8;
                col2.color = grad8;
                break;
        }
        _upCombo = true;
        EnableEmission(burst1, true);
        // With restart true, the burst is reset and stepped one frame.
        burst1.Simulate(Time.unscaledDeltaTime, true, true);
         
        if (!_isComboActive)
        {
            _isComboActive = true;
            HavingCombo();
        }
    }

    public void GotPerfect()
    {
        int index = (int)(ComboParticlesTypes.GotPerfect);
        EnableEmission(particles[index], true);
        particles[index].Simulate(Time.unscaledDeltaTime, true, true);
        _goPerfect = true;
    }

    private void HavingCombo()
    {
        _havingCombo = true;
        int index = (int)(ComboParticlesTypes.DuringCombo);
        EnableEmission(particles[index], true);
        particles[index].Simulate(Time.unscaledDeltaTime, true, true);
    }

    public void StopAllParticles()
    {
        // Only playing or paused systems are stopped, cleared and have emission turned off.
        for (int i = 0; i < 3; i++)
        {
            // Simulate leaves a system paused, not playing.
            if (particles[i].isPlaying || particles[i].isPaused)
            {
                particles[i].Stop();
                particles[i].Clear();
                EnableEmission(particles[i], false);
            }
        }
        // Cleared even when the check above skipped it.
        particles[(int)ComboParticlesTypes.DuringCombo].Clear();
        _isComboActive = false;
        _havingCombo = false;
        _goPerfect = false;
        _upCombo = false;
    }

    public static void EnableEmission(ParticleSystem particleSystem, bool enabled)
    {
        var emissionModule = particleSystem.emission;
        // The module is a handle that writes through to the system, so setting it on the local
        // copy takes effect.
        emissionModule.enabled = enabled;
    }

    public static float GetEmissionRate(ParticleSystem particleSystem)
    {
        return (particleSystem.emission.rate.constantMax);
    }

    public static void SetEmissionRate(ParticleSystem particleSystem, float emissionRate)
    {
        var emissionModule = particleSystem.emission;
        // The rate is a struct, so it must be assigned back after editing constantMax.
        var rate = emissionModule.rate;
        rate.constantMax = emissionRate;
        emissionModule.rate = rate;
    }
}
