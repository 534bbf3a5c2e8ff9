/*
 * Cross-fades two colors over time: the main camera's background color and the color of a UI
 * Image. Both colors are taken from two parallel color tables, read at the same pair of indices.
 * Each frame, Update blends between the two current entries by a fraction that grows with elapsed
 * time divided by the active duration. When the fraction reaches 1, both indices step forward and
 * wrap to 0 at the table length. The tables come from the inspector, or setGradientColorOnSkins
 * replaces them by name through setLengthGradients. Other calls rebind the targets, switch between
 * the two speeds, or pause the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once before this component's first Update, and then calls Update every frame.
/// Start caches the targets and the table length that Update relies on, so Update draws nothing
/// until Start or SetGradientsObjects has run.
/// </summary>
public class GradientColorChanger : MonoBehaviour
{
    /// <summary>
    /// The Image component read from this object receives the color blended from
    /// colorsGradientDown. Update also checks this reference and returns early while it is null.
    /// </summary>
    public GameObject backGround;

    /// <summary>
    /// Entries in this table are blended and written to the camera background. Its length alone
    /// sets _numberColors, which is the point where both indices wrap.
    /// </summary>
    public Color[] colorsGradientUp;
    /// <summary>
    /// Update indexes this table with the same two indices as colorsGradientUp, so it must hold at
    /// least as many entries. Start logs an error when the lengths differ but keeps running.
    /// </summary>
    public Color[] colorsGradientDown;

    /// <summary>
    /// Stays null until Start finds Camera.main or SetGradientsObjects passes a camera in. While it
    /// is null, Update returns before it draws anything or advances the transition.
    /// </summary>
    private Camera _camera;
    /// <summary>
    /// Cached once so that Update does not call GetComponent every frame. It is refreshed whenever
    /// backGround is replaced through SetGradientsObjects.
    /// </summary>
    private Image _imgBackground;

    /// <summary>
    /// Blend fraction between entry _indexColorA (at 0) and entry _indexColorB (at 1). It can end
    /// up slightly above 1 on the frame that crosses the end, because it grows by whole frame
    /// steps. It is public, so the inspector can set a starting point within the first segment.
    /// </summary>
    public float transition;
    /// <summary>
    /// Seconds one segment takes at normal speed. At 60 frames per second, deltaTime is about
    /// 0.0167, so each frame adds 0.0167 / 10 ≈ 0.00167 and one segment takes about 600 frames.
    /// durationFast at 0.5 gives about 30 frames.
    /// </summary>
    public float durationNormal = 10.0f;
    public float durationFast = 0.5f;
    /// <summary>
    /// The "= 1" initializer applies only to _indexColorB. _indexColorA gets the int default of 0,
    /// so the first segment blends from entry 0 to entry 1.
    /// </summary>
    public int _indexColorA, _indexColorB = 1;

    /// <summary>
    /// Index limit for the wraparound in Update. setLengthGradients and SetGradientsObjects
    /// recompute it, so it always follows the most recent assignment of colorsGradientUp made
    /// through this class.
    /// </summary>
    private int _numberColors;
    /// <summary>
    /// While true, Update returns before it writes colors or advances transition. The cycle
    /// therefore freezes at its current fraction and indices and resumes from the same point.
    /// </summary>
    private bool _isBlackMechanicOn;
    /// <summary>
    /// Active seconds per segment. It holds either durationNormal or durationFast, set by Start and
    /// ChangeDuration. Update divides by it every frame, so a value of 0 would make the step
    /// infinite.
    /// </summary>
    private float duration;

    #region Methods

    /// <summary>
    /// Sets up the targets only when the background object and both tables are present. If any is
    /// missing, _camera stays null and Update stays idle until SetGradientsObjects supplies the
    /// targets.
    /// </summary>
    void Start()
    {
        if (backGround != null && colorsGradientUp != null && colorsGradientDown != null)
        {
            // Camera.main returns the first enabled camera tagged MainCamera, or null if there is
            // none. A null result also keeps Update idle.
            _camera = Camera.main;
            _imgBackground = backGround.GetComponent<Image>();

            // The wrap count comes from the Up table alone. A Down table of a different length is
            // only reported below, not reconciled.
            _numberColors = colorsGradientUp.Length;

            //To avoid error in inspector    
            if (colorsGradientDown.Length != colorsGradientUp.Length)
            {
                // Only logs. Execution continues, and duration is still assigned below.
                Debug.LogError("colors of the gradient dont match");
            }
        }

        // This runs outside the guard, so duration is valid even when the targets are missing and
        // are later bound through SetGradientsObjects.
        duration = durationNormal;
    }

    /// <summary>
    /// Each frame, the current blend is written to both targets first, and only then is the
    /// fraction advanced. A frame therefore shows the state that the previous frame computed.
    /// </summary>
    void Update()
    {
        // Either reference being null means no target is bound yet. Returning here also stops the
        // transition from advancing, so the cycle does not run ahead unseen.
        if (_camera == null || backGround == null)
        {
            return;
        }

        // Checked after the target guard, so a pause never touches colors. Whatever was last
        // written stays on screen unless other code changes it.
        if (_isBlackMechanicOn)
        {
            return;
        }

        // Color.Lerp clamps the fraction to 0..1. So the small overshoot past 1 on the final frame
        // of a segment still yields exactly the colors of entry _indexColorB.
        Color newColorUp = Color.Lerp(colorsGradientUp[_indexColorA], colorsGradientUp[_indexColorB], transition);
        Color newColorDown = Color.Lerp(colorsGradientDown[_indexColorA], colorsGradientDown[_indexColorB], transition);

        // The Up blend goes to the camera clear color and the Down blend goes to the Image. Both
        // use the same indices and fraction, so the two stay in step.
        _camera.backgroundColor = newColorUp;
        _imgBackground.color = newColorDown;

        // Example: with duration 10 and transition 0.999, a 0.0167 s frame adds 0.00167, giving
        // about 1.0007. The next frame draws entry B at the clamped value of 1 and then takes the
        // else branch.
        if (transition < 1)
        {
            // Because the step is scaled by Time.deltaTime, a segment takes about duration seconds
            // of game time whatever the frame rate. Time.deltaTime is also affected by
            // Time.timeScale.
            transition += Time.deltaTime / duration;
        }
        else
        {
            // Resetting to 0 while both indices move forward by one makes the new A the old B. The
            // next drawn frame therefore starts from the color just shown and does not jump.
            transition = 0;
            _indexColorA++;
            _indexColorB++;

            // Each index is wrapped separately. With 6 entries, the pair (4, 5) becomes (5, 6) and
            // B wraps to give (5, 0). The next step gives (6, 1), where A wraps to give (0, 1). So
            // the last entry blends back into the first.
            if (_indexColorA >= _numberColors)
            {
                _indexColorA = 0;
            }

            if (_indexColorB >= _numberColors)
            {
                _indexColorB = 0;
            }
        }
    }

    /// <summary>
    /// Binds new targets at runtime and makes Update active even if Start found nothing. Both
    /// arguments and colorsGradientUp must already be non-null, because the method reads
    /// back.GetComponent and the table length without checks.
    /// </summary>
    public void SetGradientsObjects(Camera cam, GameObject back)
    {
        _camera = cam;
        backGround = back;
        _imgBackground = backGround.GetComponent<Image>();
        // The wrap count is recomputed here, so a table assigned from outside before this call
        // takes effect for the wraparound.
        _numberColors = colorsGradientUp.Length;
    }

    /// <summary>
    /// Passing true pauses the cycle and passing false resumes it from the same fraction and
    /// indices. The method changes no colors itself.
    /// </summary>
    public void SetIsBlackMechanicOn(bool value)
    {
        _isBlackMechanicOn = value;
    }

    /// <summary>
    /// Only the rate changes; transition is kept. Example: at a fraction of 0.4, switching to
    /// durationFast of 0.5 makes the remaining 0.6 take about 0.6 × 0.5 = 0.3 s instead of 6 s at
    /// the normal 10. The default argument selects the normal speed.
    /// </summary>
    public void ChangeDuration(bool normalSpeed = true)
    {
        if (normalSpeed)
        {
            duration = durationNormal;
        }
        else
        {
            duration = durationFast;
        }
    }

    /// <summary>
    /// Replaces both tables with new arrays of the given length, which discards any inspector-set
    /// entries. It then updates _numberColors, so the wraparound follows the new size. The caller
    /// is expected to fill every slot afterward.
    /// </summary>
    public void setLengthGradients(int value)
    {
        colorsGradientUp = new Color[value];
        colorsGradientDown = new Color[value];

        // This must stay after the reallocation. If it read the old table, the indices would wrap
        // at the previous size.
        _numberColors = colorsGradientUp.Length;
    }

    #endregion

    /// <summary>
    /// Puts the index pair back to its starting segment from entry 0 to entry 1. transition is left
    /// as is, so the blend restarts at the current fraction within that segment. Every table
    /// produced by setGradientColorOnSkins has at least 2 entries, so index 1 exists.
    /// </summary>
    public void ResetColorsSkins()
    {
        _indexColorA = 0;
        _indexColorB = 1;
    }

    /// <summary>
    /// Selects a color table pair by exact name, resizes both tables, and fills them entry by
    /// entry. Each Color32 converts to Color by dividing each channel by 255, so an alpha of 255
    /// becomes 1. The method leaves the indices, transition and pause flag unchanged.
    /// </summary>
    public void setGradientColorOnSkins(string name)
    {
        // The string switch matches names exactly and is case-sensitive. A null name or any
        // unlisted name falls through to the default branch.
        switch (name)
        {
            // Six entries per table. The numbers here are identical to the "Dice" case below, so
            // both names produce the same cycle.
            case "White":
                setLengthGradients(6);

                this.colorsGradientUp[0] = new Color32(0, 1, 3, 255);
                this.colorsGradientUp[1] = new Color32(0, 33, 32, 255);
                this.colorsGradientUp[2] = new Color32(0, 27, 2, 255);
                this.colorsGradientUp[3] = new Color32(37, 35, 0, 255);
                this.colorsGradientUp[4] = new Color32(43, 3, 0, 255);
                this.colorsGradientUp[5] = new Color32(72, 0, 23, 255);

                this.colorsGradientDown[0] = new Color32(33, 15, 132, 255);
                this.colorsGradientDown[1] = new Color32(0, 186, 180, 255);
                this.colorsGradientDown[2] = new Color32(0, 150, 10, 255);
                this.colorsGradientDown[3] = new Color32(255, 244, 0, 255);
                this.colorsGradientDown[4] = new Color32(209, 15, 0, 255);
                this.colorsGradientDown[5] = new Color32(255, 0, 83, 255);
                break;
            // Five entries per table. A full loop therefore takes five segments, about 50 s at
            // normal speed.
            case "Inverge":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(21, 21, 21, 255);
                this.colorsGradientUp[1] = new Color32(0, 23, 37, 255);
                this.colorsGradientUp[2] = new Color32(2, 37, 1, 255);
                this.colorsGradientUp[3] = new Color32(49, 21, 0, 255);
                this.colorsGradientUp[4] = new Color32(37, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(110, 109, 116, 255);
                this.colorsGradientDown[1] = new Color32(0, 109, 174, 255);
                this.colorsGradientDown[2] = new Color32(6, 225, 0, 255);
                this.colorsGradientDown[3] = new Color32(237, 101, 0, 255);
                this.colorsGradientDown[4] = new Color32(209, 0, 3, 255);
                break;
            // Same six-entry tables as "White".
            case "Dice":
                setLengthGradients(6);

                this.colorsGradientUp[0] = new Color32(0, 1, 3, 255);
                this.colorsGradientUp[1] = new Color32(0, 33, 32, 255);
                this.colorsGradientUp[2] = new Color32(0, 27, 2, 255);
                this.colorsGradientUp[3] = new Color32(37, 35, 0, 255);
                this.colorsGradientUp[4] = new Color32(43, 3, 0, 255);
                this.colorsGradientUp[5] = new Color32(72, 0, 23, 255);

                this.colorsGradientDown[0] = new Color32(33, 15, 132, 255);
                this.colorsGradientDown[1] = new Color32(0, 186, 180, 255);
                this.colorsGradientDown[2] = new Color32(0, 150, 10, 255);
                this.colorsGradientDown[3] = new Color32(255, 244, 0, 255);
                this.colorsGradientDown[4] = new Color32(209, 15, 0, 255);
                this.colorsGradientDown[5] = new Color32(255, 0, 83, 255);
                break;
            // The "Default" name has its own six-entry tables, which differ from the default
            // branch at the end that handles unmatched names.
            case "Default":
                setLengthGradients(6);

                this.colorsGradientUp[0] = new Color32(11, 11, 11, 255);
                this.colorsGradientUp[1] = new Color32(19, 33, 60, 255);
                this.colorsGradientUp[2] = new Color32(46, 41, 75, 255);
                this.colorsGradientUp[3] = new Color32(94, 0, 29, 255);
                this.colorsGradientUp[4] = new Color32(183, 81, 0, 255);
                this.colorsGradientUp[5] = new Color32(223, 170, 54, 255);

                this.colorsGradientDown[0] = new Color32(92, 92, 92, 255);
                this.colorsGradientDown[1] = new Color32(80, 84, 92, 255);
                this.colorsGradientDown[2] = new Color32(145, 144, 152, 255);
                this.colorsGradientDown[3] = new Color32(236, 137, 167, 255);
                this.colorsGradientDown[4] = new Color32(255, 164, 70, 255);
                this.colorsGradientDown[5] = new Color32(208, 164, 70, 255);
                break;
            // Five entries per table. The Up and Down tables for each index are written in
            // matching order, which keeps camera and Image on the same step.
            case "Dark Blue":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(6, 67, 67, 255);
                this.colorsGradientUp[1] = new Color32(38, 50, 87, 255);
                this.colorsGradientUp[2] = new Color32(58, 80, 107, 255);
                this.colorsGradientUp[3] = new Color32(21, 92, 81, 255);
                this.colorsGradientUp[4] = new Color32(51, 0, 15, 255);

                this.colorsGradientDown[0] = new Color32(106, 201, 201, 255);
                this.colorsGradientDown[1] = new Color32(118, 132, 177, 255);
                this.colorsGradientDown[2] = new Color32(78, 157, 255, 255);
                this.colorsGradientDown[3] = new Color32(111, 255, 233, 255);
                this.colorsGradientDown[4] = new Color32(99, 89, 92, 255);
                break;
            // Five entries per table, filled at indices 0 through 4, so every slot created by
            // setLengthGradients is assigned.
            case "Green":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(100, 82, 47, 255);
                this.colorsGradientUp[1] = new Color32(120, 93, 67, 255);
                this.colorsGradientUp[2] = new Color32(52, 88, 48, 255);
                this.colorsGradientUp[3] = new Color32(45, 51, 36, 255);
                this.colorsGradientUp[4] = new Color32(34, 111, 84, 255);

                this.colorsGradientDown[0] = new Color32(253, 186, 60, 255);
                this.colorsGradientDown[1] = new Color32(255, 173, 95, 255);
                this.colorsGradientDown[2] = new Color32(85, 244, 67, 255);
                this.colorsGradientDown[3] = new Color32(156, 179, 128, 255);
                this.colorsGradientDown[4] = new Color32(0, 255, 166, 255);
                break;
            // Five entries per table. Both tables are resized by the same call, so their lengths
            // stay equal.
            case "Orange":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(220, 67, 43, 255);
                this.colorsGradientUp[1] = new Color32(194, 82, 41, 255);
                this.colorsGradientUp[2] = new Color32(107, 43, 0, 255);
                this.colorsGradientUp[3] = new Color32(147, 43, 17, 255);
                this.colorsGradientUp[4] = new Color32(123, 61, 0, 255);

                this.colorsGradientDown[0] = new Color32(175, 98, 67, 255);
                this.colorsGradientDown[1] = new Color32(237, 85, 42, 255);
                this.colorsGradientDown[2] = new Color32(231, 123, 51, 255);
                this.colorsGradientDown[3] = new Color32(180, 99, 0, 255);
                this.colorsGradientDown[4] = new Color32(180, 125, 70, 255);
                break;
            // Five entries per table, the same count as most named cases in this switch.
            case "Pink":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(164, 14, 76, 255);
                this.colorsGradientUp[1] = new Color32(147, 3, 46, 255);
                this.colorsGradientUp[2] = new Color32(78, 0, 20, 255);
                this.colorsGradientUp[3] = new Color32(60, 21, 59, 255);
                this.colorsGradientUp[4] = new Color32(134, 19, 136, 255);

                this.colorsGradientDown[0] = new Color32(255, 77, 128, 255);
                this.colorsGradientDown[1] = new Color32(202, 5, 77, 255);
                this.colorsGradientDown[2] = new Color32(221, 19, 70, 255);
                this.colorsGradientDown[3] = new Color32(80, 21, 55, 255);
                this.colorsGradientDown[4] = new Color32(167, 108, 174, 255);
                break;
            // Five entries per table. Every alpha value is 255, so both targets stay fully opaque
            // throughout the cycle.
            case "Red":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(167, 39, 0, 255);
                this.colorsGradientUp[1] = new Color32(57, 23, 23, 255);
                this.colorsGradientUp[2] = new Color32(53, 3, 3, 255);
                this.colorsGradientUp[3] = new Color32(115, 33, 38, 255);
                this.colorsGradientUp[4] = new Color32(151, 34, 42, 255);

                this.colorsGradientDown[0] = new Color32(250, 106, 62, 255);
                this.colorsGradientDown[1] = new Color32(171, 38, 38, 255);
                this.colorsGradientDown[2] = new Color32(237, 47, 47, 255);
                this.colorsGradientDown[3] = new Color32(185, 34, 46, 255);
                this.colorsGradientDown[4] = new Color32(167, 49, 43, 255);
                break;
            // Five entries per table. A full loop at durationFast takes about 5 × 0.5 = 2.5 s.
            case "Violet":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(66, 33, 61, 255);
                this.colorsGradientUp[1] = new Color32(94, 1, 55, 255);
                this.colorsGradientUp[2] = new Color32(81, 52, 77, 255);
                this.colorsGradientUp[3] = new Color32(78, 49, 45, 255);
                this.colorsGradientUp[4] = new Color32(87, 31, 78, 255);

                this.colorsGradientDown[0] = new Color32(130, 32, 74, 255);
                this.colorsGradientDown[1] = new Color32(189, 64, 137, 255);
                this.colorsGradientDown[2] = new Color32(111, 80, 96, 255);
                this.colorsGradientDown[3] = new Color32(205, 147, 139, 255);
                this.colorsGradientDown[4] = new Color32(158, 130, 156, 255);
                break;
            // Five entries per table, with the Up and Down tables assigned as separate blocks.
            case "Yellow":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(255, 105, 0, 255);
                this.colorsGradientUp[1] = new Color32(89, 62, 0, 255);
                this.colorsGradientUp[2] = new Color32(64, 51, 0, 255);
                this.colorsGradientUp[3] = new Color32(135, 163, 48, 255);
                this.colorsGradientUp[4] = new Color32(187, 122, 83, 255);

                this.colorsGradientDown[0] = new Color32(255, 158, 32, 255);
                this.colorsGradientDown[1] = new Color32(150, 102, 6, 255);
                this.colorsGradientDown[2] = new Color32(115, 100, 43, 255);
                this.colorsGradientDown[3] = new Color32(233, 217, 133, 255);
                this.colorsGradientDown[4] = new Color32(195, 153, 47, 255);
                break;
            // Five entries per table, assigned at indices 0 through 4.
            case "Dreams":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(0, 15, 8, 255);
                this.colorsGradientUp[1] = new Color32(3, 63, 99, 255);
                this.colorsGradientUp[2] = new Color32(2, 110, 130, 255);
                this.colorsGradientUp[3] = new Color32(0, 72, 49, 255);
                this.colorsGradientUp[4] = new Color32(114, 148, 90, 255);

                this.colorsGradientDown[0] = new Color32(28, 55, 56, 255);
                this.colorsGradientDown[1] = new Color32(8, 76, 97, 255);
                this.colorsGradientDown[2] = new Color32(81, 229, 255, 255);
                this.colorsGradientDown[3] = new Color32(0, 255, 175, 255);
                this.colorsGradientDown[4] = new Color32(104, 174, 56, 255);
                break;
            // Five entries per table. Both tables are resized together, so the index pair is valid
            // for each of them.
            case "Giant Goldfish":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(89, 31, 10, 255);
                this.colorsGradientUp[1] = new Color32(214, 81, 8, 255);
                this.colorsGradientUp[2] = new Color32(239, 160, 11, 255);
                this.colorsGradientUp[3] = new Color32(0, 117, 196, 255);
                this.colorsGradientUp[4] = new Color32(2, 103, 193, 255);

                this.colorsGradientDown[0] = new Color32(253, 82, 0, 255);
                this.colorsGradientDown[1] = new Color32(255, 132, 77, 255);
                this.colorsGradientDown[2] = new Color32(190, 165, 119, 255);
                this.colorsGradientDown[3] = new Color32(0, 255, 231, 255);
                this.colorsGradientDown[4] = new Color32(0, 207, 193, 255);
                break;
            // Five entries per table. Each entry is written once.
            case "Influenza":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(84, 43, 4, 255);
                this.colorsGradientUp[1] = new Color32(94, 11, 0, 255);
                this.colorsGradientUp[2] = new Color32(75, 36, 38, 255);
                this.colorsGradientUp[3] = new Color32(48, 0, 14, 255);
                this.colorsGradientUp[4] = new Color32(61, 41, 52, 255);

                this.colorsGradientDown[0] = new Color32(234, 124, 21, 255);
                this.colorsGradientDown[1] = new Color32(237, 71, 49, 255);
                this.colorsGradientDown[2] = new Color32(234, 46, 56, 255);
                this.colorsGradientDown[3] = new Color32(167, 8, 86, 255);
                this.colorsGradientDown[4] = new Color32(150, 103, 129, 255);
                break;
            // Five entries per table, all with an alpha of 255.
            case "Sugar":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(123, 29, 44, 255);
                this.colorsGradientUp[1] = new Color32(124, 0, 39, 255);
                this.colorsGradientUp[2] = new Color32(22, 43, 33, 255);
                this.colorsGradientUp[3] = new Color32(0, 94, 83, 255);
                this.colorsGradientUp[4] = new Color32(0, 45, 53, 255);

                this.colorsGradientDown[0] = new Color32(255, 57, 89, 255);
                this.colorsGradientDown[1] = new Color32(226, 106, 144, 255);
                this.colorsGradientDown[2] = new Color32(143, 220, 184, 255);
                this.colorsGradientDown[3] = new Color32(99, 211, 198, 255);
                this.colorsGradientDown[4] = new Color32(45, 163, 143, 255);
                break;
            // Two entries per table. The pair alternates: (0, 1) becomes (1, 2), and B wraps to
            // give (1, 0). That becomes (2, 1), and A wraps to give (0, 1). So the colors swing
            // back and forth between the two entries.
            case "Argentina":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(255, 175, 62, 255);
                this.colorsGradientUp[1] = new Color32(17, 23, 28, 255);

                this.colorsGradientDown[0] = new Color32(202, 142, 56, 255);
                this.colorsGradientDown[1] = new Color32(54, 69, 84, 255);
                break;
            // Five entries per table, matching the first five entries of the "White" case. Only
            // the sixth entry is absent here.
            case "Rubik":
                setLengthGradients(5);

                this.colorsGradientUp[0] = new Color32(0, 1, 3, 255);
                this.colorsGradientUp[1] = new Color32(0, 33, 32, 255);
                this.colorsGradientUp[2] = new Color32(0, 27, 2, 255);
                this.colorsGradientUp[3] = new Color32(37, 35, 0, 255);
                this.colorsGradientUp[4] = new Color32(43, 3, 0, 255);

                this.colorsGradientDown[0] = new Color32(33, 15, 132, 255);
                this.colorsGradientDown[1] = new Color32(0, 186, 180, 255);
                this.colorsGradientDown[2] = new Color32(0, 150, 10, 255);
                this.colorsGradientDown[3] = new Color32(255, 244, 0, 255);
                this.colorsGradientDown[4] = new Color32(209, 15, 0, 255);
                break;
            // Three entries per table. A full loop takes three segments.
            case "Jumpman":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientUp[1] = new Color32(0, 165, 43, 255);
                this.colorsGradientUp[2] = new Color32(107, 50, 0, 255);

                this.colorsGradientDown[0] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[1] = new Color32(77, 218, 114, 255);
                this.colorsGradientDown[2] = new Color32(255, 139, 70, 255);
                break;
            // Two entries per table. Its index 0 values equal index 0 of the "Jumpman" case.
            case "Brasil":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientUp[1] = new Color32(97, 64, 7, 255);

                this.colorsGradientDown[0] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[1] = new Color32(234, 220, 0, 255);
                break;
            // Four entries per table. A full loop takes about 40 s at normal speed.
            case "NY":
                setLengthGradients(4);

                this.colorsGradientUp[0] = new Color32(1, 8, 16, 255);
                this.colorsGradientUp[1] = new Color32(0, 49, 100, 255);
                this.colorsGradientUp[2] = new Color32(9, 15, 21, 255);
                this.colorsGradientUp[3] = new Color32(0, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(8, 32, 57, 255);
                this.colorsGradientDown[1] = new Color32(0, 116, 237, 255);
                this.colorsGradientDown[2] = new Color32(72, 81, 91, 255);
                this.colorsGradientDown[3] = new Color32(24, 35, 46, 255);
                break;
            // Three entries per table. Each slot is assigned once.
            case "Gift":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(124, 81, 94, 255);
                this.colorsGradientUp[1] = new Color32(194, 163, 79, 255);
                this.colorsGradientUp[2] = new Color32(0, 49, 11, 255);

                this.colorsGradientDown[0] = new Color32(130, 74, 4, 255);
                this.colorsGradientDown[1] = new Color32(251, 184, 41, 255);
                this.colorsGradientDown[2] = new Color32(2, 174, 40, 255);
                break;
            // Seven entries per table, the largest count in this switch. Every Up entry holds the
            // same value, so the camera color stays fixed while only the Image color cycles.
            case "Disco":
                setLengthGradients(7);

                this.colorsGradientUp[0] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[1] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[2] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[3] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[4] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[5] = new Color32(0, 0, 0, 255);
                this.colorsGradientUp[6] = new Color32(0, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(27, 0, 174, 255);
                this.colorsGradientDown[1] = new Color32(214, 67, 2, 255);
                this.colorsGradientDown[2] = new Color32(0, 197, 14, 255);
                this.colorsGradientDown[3] = new Color32(153, 0, 87, 255);
                this.colorsGradientDown[4] = new Color32(169, 161, 7, 255);
                this.colorsGradientDown[5] = new Color32(0, 212, 136, 255);
                this.colorsGradientDown[6] = new Color32(234, 0, 0, 255);
                break;
            // Two entries per table, so the blend alternates between its two colors, as traced for
            // the two-entry case above.
            case "Earth":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(0, 24, 71, 255);
                this.colorsGradientUp[1] = new Color32(71, 71, 71, 255);

                this.colorsGradientDown[0] = new Color32(0, 11, 13, 255);
                this.colorsGradientDown[1] = new Color32(0, 9, 26, 255);
                break;
            // Three entries per table. This case differs from the "Overworld" case only in Down
            // entry 1.
            case "Monster Ball":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientUp[1] = new Color32(103, 233, 233, 255);
                this.colorsGradientUp[2] = new Color32(0, 165, 43, 255);

                this.colorsGradientDown[0] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[1] = new Color32(62, 190, 190, 255);
                this.colorsGradientDown[2] = new Color32(77, 218, 114, 255);
                break;
            // Four entries per table. Up entries 0 and 1 are equal, so the camera color holds
            // still during the segment from 0 to 1 while the Image color changes.
            case "Ice Block":
                setLengthGradients(4);

                this.colorsGradientUp[0] = new Color32(1, 1, 9, 255);
                this.colorsGradientUp[1] = new Color32(1, 1, 9, 255);
                this.colorsGradientUp[2] = new Color32(0, 56, 65, 255);
                this.colorsGradientUp[3] = new Color32(39, 51, 53, 255);

                this.colorsGradientDown[0] = new Color32(13, 13, 43, 255);
                this.colorsGradientDown[1] = new Color32(31, 31, 129, 255);
                this.colorsGradientDown[2] = new Color32(0, 193, 225, 255);
                this.colorsGradientDown[3] = new Color32(123, 136, 139, 255);
                break;
            // Six entries per table, each with its own values.
            case "ABCDEF":
                setLengthGradients(6);

                this.colorsGradientUp[0] = new Color32(84, 6, 0, 255);
                this.colorsGradientUp[1] = new Color32(0, 59, 91, 255);
                this.colorsGradientUp[2] = new Color32(26, 53, 0, 255);
                this.colorsGradientUp[3] = new Color32(49, 36, 0, 255);
                this.colorsGradientUp[4] = new Color32(53, 0, 69, 255);
                this.colorsGradientUp[5] = new Color32(91, 38, 0, 255);

                this.colorsGradientDown[0] = new Color32(250, 19, 0, 255);
                this.colorsGradientDown[1] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[2] = new Color32(104, 209, 0, 255);
                this.colorsGradientDown[3] = new Color32(231, 228, 0, 255);
                this.colorsGradientDown[4] = new Color32(195, 0, 255, 255);
                this.colorsGradientDown[5] = new Color32(255, 106, 0, 255);
                break;
            // Three entries per table, each with an alpha of 255.
            case "Time Box":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(142, 95, 19, 255);
                this.colorsGradientUp[1] = new Color32(100, 133, 17, 255);
                this.colorsGradientUp[2] = new Color32(18, 23, 7, 255);

                this.colorsGradientDown[0] = new Color32(206, 147, 49, 255);
                this.colorsGradientDown[1] = new Color32(149, 190, 43, 255);
                this.colorsGradientDown[2] = new Color32(51, 52, 47, 255);
                break;
            // Three entries per table. Apart from Down entry 1, they are the same as the "Monster
            // Ball" case.
            case "Overworld":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientUp[1] = new Color32(103, 233, 233, 255);
                this.colorsGradientUp[2] = new Color32(0, 165, 43, 255);

                this.colorsGradientDown[0] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[1] = new Color32(62, 206, 206, 255);
                this.colorsGradientDown[2] = new Color32(77, 218, 114, 255);
                break;
            // Four entries per table. Each table is filled from index 0 through 3.
            case "Watermelon":
                setLengthGradients(4);

                this.colorsGradientUp[0] = new Color32(11, 83, 0, 255);
                this.colorsGradientUp[1] = new Color32(63, 83, 0, 255);
                this.colorsGradientUp[2] = new Color32(96, 0, 11, 255);
                this.colorsGradientUp[3] = new Color32(120, 0, 5, 255);

                this.colorsGradientDown[0] = new Color32(161, 253, 151, 255);
                this.colorsGradientDown[1] = new Color32(211, 255, 77, 255);
                this.colorsGradientDown[2] = new Color32(255, 152, 164, 255);
                this.colorsGradientDown[3] = new Color32(255, 54, 62, 255);
                break;
            // Two entries per table, alternating between the two colors.
            case "Love Cube":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(255, 116, 0, 255);
                this.colorsGradientUp[1] = new Color32(14, 75, 187, 255);

                this.colorsGradientDown[0] = new Color32(255, 164, 88, 255);
                this.colorsGradientDown[1] = new Color32(82, 124, 201, 255);
                break;
            // Four entries per table. Down entry 1 repeats a value used in other cases in this
            // switch.
            case "Wood Crate":
                setLengthGradients(4);

                this.colorsGradientUp[0] = new Color32(14, 37, 0, 255);
                this.colorsGradientUp[1] = new Color32(0, 24, 37, 255);
                this.colorsGradientUp[2] = new Color32(53, 6, 0, 255);
                this.colorsGradientUp[3] = new Color32(49, 36, 0, 255);

                this.colorsGradientDown[0] = new Color32(69, 180, 0, 255);
                this.colorsGradientDown[1] = new Color32(78, 158, 201, 255);
                this.colorsGradientDown[2] = new Color32(222, 26, 0, 255);
                this.colorsGradientDown[3] = new Color32(245, 253, 0, 255);
                break;
            // Two entries per table. These values also appear in other country-named cases below,
            // in different orders.
            case "China":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(120, 81, 0, 255);
                this.colorsGradientUp[1] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(241, 200, 0, 255);
                this.colorsGradientDown[1] = new Color32(174, 33, 33, 255);
                break;
            // Two entries per table, alternating between the two colors.
            case "Canada":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(65, 0, 0, 255);
                this.colorsGradientUp[1] = new Color32(58, 46, 46, 255);

                this.colorsGradientDown[0] = new Color32(174, 33, 33, 255);
                this.colorsGradientDown[1] = new Color32(150, 134, 134, 255);
                break;
            // Three entries per table. These exact values are repeated under "France", "Holland",
            // "Russia", "South Korea", "UK" and "USA".
            case "Chile":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Three entries per table, built from values that also appear in other cases nearby.
            case "Ecuador":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(120, 81, 0, 255);
                this.colorsGradientUp[1] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(241, 200, 0, 255);
                this.colorsGradientDown[1] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "France":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Three entries per table. These are the same values used elsewhere, in a different
            // order.
            case "Germany":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[1] = new Color32(65, 0, 0, 255);
                this.colorsGradientUp[2] = new Color32(120, 81, 0, 255);

                this.colorsGradientDown[0] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[1] = new Color32(174, 33, 33, 255);
                this.colorsGradientDown[2] = new Color32(241, 200, 0, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "Holland":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Three entries per table. The middle entry matches the middle entry of the "Chile"
            // group.
            case "India":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(46, 19, 0, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(23, 59, 0, 255);

                this.colorsGradientDown[0] = new Color32(234, 106, 15, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(93, 145, 60, 255);
                break;
            // Two entries per table, with the same values as the "Switzerland" case.
            case "Japan":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(65, 0, 0, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);

                this.colorsGradientDown[0] = new Color32(174, 33, 33, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "Russia":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "South Korea":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Two entries per table, alternating between the two colors.
            case "Spain":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(65, 0, 0, 255);
                this.colorsGradientUp[1] = new Color32(120, 81, 0, 255);

                this.colorsGradientDown[0] = new Color32(174, 33, 33, 255);
                this.colorsGradientDown[1] = new Color32(241, 200, 0, 255);
                break;
            // Two entries per table. Down entry 0 does not come from the Down values used in the
            // other country-named cases.
            case "Sweden":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(120, 81, 0, 255);
                this.colorsGradientUp[1] = new Color32(10, 30, 65, 255);

                this.colorsGradientDown[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientDown[1] = new Color32(85, 103, 135, 255);
                break;
            // Same two-entry tables as the "Japan" case.
            case "Switzerland":
                setLengthGradients(2);

                this.colorsGradientUp[0] = new Color32(65, 0, 0, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);

                this.colorsGradientDown[0] = new Color32(174, 33, 33, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "UK":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Same three-entry tables as the "Chile" case.
            case "USA":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[1] = new Color32(30, 30, 30, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[1] = new Color32(100, 100, 100, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Three entries per table. Up and Down entry 0 match the first entries of the "Sweden"
            // case.
            case "Venezuela":
                setLengthGradients(3);

                this.colorsGradientUp[0] = new Color32(120, 81, 0, 255);
                this.colorsGradientUp[1] = new Color32(10, 30, 65, 255);
                this.colorsGradientUp[2] = new Color32(65, 0, 0, 255);

                this.colorsGradientDown[0] = new Color32(5, 93, 140, 255);
                this.colorsGradientDown[1] = new Color32(85, 103, 135, 255);
                this.colorsGradientDown[2] = new Color32(174, 33, 33, 255);
                break;
            // Reached for null and for any name not listed above. It builds six-entry tables that
            // resemble "White" but differ at index 3 onward, so the loop returns to near its start
            // halfway through.
            default:
                setLengthGradients(6);

                this.colorsGradientUp[0] = new Color32(0, 1, 3, 255);
                this.colorsGradientUp[1] = new Color32(0, 33, 32, 255);
                this.colorsGradientUp[2] = new Color32(0, 27, 2, 255);
                this.colorsGradientUp[3] = new Color32(0, 1, 3, 255);
                this.colorsGradientUp[4] = new Color32(37, 35, 0, 255);
                this.colorsGradientUp[5] = new Color32(43, 3, 0, 255);

                this.colorsGradientDown[0] = new Color32(33, 15, 132, 255);
                this.colorsGradientDown[1] = new Color32(0, 186, 180, 255);
                this.colorsGradientDown[2] = new Color32(0, 150, 10, 255);
                this.colorsGradientDown[3] = new Color32(153, 0, 87, 255);
                this.colorsGradientDown[4] = new Color32(255, 244, 0, 255);
                this.colorsGradientDown[5] = new Color32(209, 15, 0, 255);
                break;
        }
    }
}
