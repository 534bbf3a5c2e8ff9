/*
 * Drives the Game scene end to end through the World base. Each test starts the tutorial or a
 * match and feeds scripted commands to Run: clicks, swipes and taps at screen pixels, and waits in
 * seconds. It then checks UI texts, which objects are active, animator triggers, the saved JSON,
 * the log and private game fields read by reflection. Cube.facesOrder maps each slot to the face
 * number in it, so SlotNormals and FaceNormals together check the cube's pose against that order.
 * Many tests call NoObstacles right after StartMatch so the obstacle timer cannot disturb the face
 * loop being measured.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the Game scene, through the Player's loop, then the rules they rest on.
/// </summary>
public class GameTests : World
{
    /// <summary>
    /// World normals of the slots: left, up, right, then the hidden ones.
    /// </summary>
    private static readonly Vector3[] SlotNormals = { Vector3.left, Vector3.up, Vector3.back, Vector3.forward, Vector3.right, Vector3.down };
    /// <summary>
    /// Local normal of each face, indexed by face number; rotating one by the cube's rotation gives
    /// that face's world normal.
    /// </summary>
    private static readonly Vector3[] FaceNormals = { Vector3.up, Vector3.back, Vector3.down, Vector3.forward, Vector3.left, Vector3.right };

    private static void NoObstacles()
    {
        // A gap of float.MaxValue seconds means the obstacle timer never fires during a test.
        The<SecundaryMechanicsController>().timeBetweenObstacles = float.MaxValue;
    }

    private static object Field(object target, string name)
    {
        // Reads a private instance field by name; if the game renames it, GetField returns null
        // and the test fails at run time with a NullReferenceException, not at compile time.
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    private static void AssertTheSlotsFaceTheirSides()
    {
        for (int slot = 0; slot < 6; slot++)
        {
            // The face in this slot, turned by the cube's pose, must point within 0.01 of the
            // slot's world normal.
            Vector3 normal = Cube.transform.rotation * FaceNormals[Cube.facesOrder[slot]];
            Assert.True((normal - SlotNormals[slot]).magnitude < 0.01f, "slot " + slot);
        }
    }

    /// <summary>
    /// Taps faces until two seconds before the given time of the match, then waits for it.
    /// </summary>
    private void PlayUntil(float matchStart, float seconds)
    {
        // The loop ends only because each TapFace lets game time pass. Stopping two seconds early
        // keeps the last tap from overrunning the mark, and WaitUntil covers the rest: with
        // matchStart 10 and seconds 30, taps go on while the time is under 38, then it waits until
        // 40.
        while (Time.unscaledTime < matchStart + seconds - 2)
        {
            TapFace();
        }
        WaitUntil(() => Time.unscaledTime >= matchStart + seconds);
    }

    [Fact]
    public void TheTutorialTeachesSwipeAndTapThenTheMatchBegins()
    {
        Start();
        Run("click btPlay", "wait 1");
        Assert.Equal("Swipe to turn the cube", TextOf("txtTutorial"));
        Run("swipe 300 900 700 900", "wait 1");
        Assert.Equal("Tap the face to score", TextOf("txtTutorial"));
        Run("tap 710 862", "wait 4");
        Assert.Equal("Great", TextOf("txtInfoBottom"));
        Assert.Equal("Swipe up to turn the cube up", TextOf("txtTutorial"));
        // Pixel y grows upward from the bottom-left, so going from 700 to 1100 is a swipe up.
        Run("swipe 300 700 300 1100", "wait 7");
        Assert.Equal("Tap now for a Perfect!", TextOf("txtTutorial"));
        Run("tap 370 862");
        Assert.Equal("Perfect", TextOf("txtInfoBottom"));
        Run("wait 4");
        Assert.False(Active("pnlTutorial"));
        Assert.True(Active("pnlScore"));
        Assert.Contains("\"tutorialOn\":false", Save);
        // Finishing the tutorial must save it as done and leave skins 0 and 2 unlocked.
        Assert.Contains("\"unlockedSkins\":[0,2]", Save);
        Assert.True(WaitUntil(() => ActiveFace() != null, 2));
        // After the match the game returns to SimpleMenu within 30 seconds, and the info panel
        // there announces the new skin.
        Assert.True(WaitUntil(() => Host.LoadedScene == "SimpleMenu", 30));
        Run("wait 0.1");
        Assert.True(Active("pnlInfo"));
        Assert.Equal("New Skin", TextOf("txtInfoTitle"));
    }

    [Theory]
    [InlineData("swipe 300 900 700 900")]
    [InlineData("swipe 700 900 300 900")]
    [InlineData("swipe 300 700 300 1100")]
    [InlineData("swipe 300 1100 300 700")]
    [InlineData("swipe 800 700 800 1100")]
    [InlineData("swipe 800 1100 800 700")]
    public void ASwipeTurnsTheCubeAndATapReachesTheFaceInItsSlot(string swipe)
    {
        StartMatch();
        CanceledSwipe(300, 900, 700, 900);
        Run("wait 0.5");
        // A clone, so the old order survives even if the cube rewrites the same array in place.
        int[] before = (int[])Cube.facesOrder.Clone();
        Run(swipe, "wait 0.5");
        Assert.NotEqual(before, Cube.facesOrder);
        AssertTheSlotsFaceTheirSides();
        for (int slot = 0; slot < 3; slot++)
        {
            // Each Slots entry is "x y" in screen pixels; slots 0 to 2 are the visible left, up
            // and right ones.
            string[] pixel = Slots[slot].Split(' ');
            RaycastHit hit;
            Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(float.Parse(pixel[0]), float.Parse(pixel[1]), 0)), out hit));
            // Each face is two triangles, so triangleIndex / 2 is the face number: triangle 7 lies
            // on face 3.
            Assert.Equal(Cube.facesOrder[slot], hit.triangleIndex / 2);
        }
    }

    [Fact]
    public void ATappedFaceScoresAndTheNextComesAfterTimeAfterTap()
    {
        StartMatch();
        NoObstacles();
        TapFace();
        Assert.Equal("Perfect", TextOf("txtInfoBottom"));
        Assert.Contains(The<FaceAnimatorScore>().texts, t => t.text == "10");
        // After 0.7 s no face is up and the score shows 10; by 0.85 s the next face is up, so the
        // time after a tap falls between the two.
        Run("wait 0.7");
        Assert.Null(ActiveFace());
        Assert.Equal("10", TextOf("txtScore"));
        Run("wait 0.15");
        Assert.NotNull(ActiveFace());
    }

    [Fact]
    public void ATapOnAnEmptyFaceCostsALife()
    {
        StartMatch();
        Run("tap 540 1156", "wait 0.5");
        Assert.False(Active("imgLife2"));
        Assert.True(Active("imgLife1"));
    }

    [Fact]
    public void PerfectsRaiseTheComboAndAtX8EveryFifthPaysACoin()
    {
        StartMatch();
        NoObstacles();
        string[] combos = { "COMBO x2", "COMBO x4", "COMBO x8" };
        // Perfects needed for each level, counted from the one before: x2 after 4, x4 after 9 in
        // all, x8 after 15. Four more make 19 with no coin, and the 20th, the fifth at x8, pays
        // the first.
        int[] perfects = { 4, 5, 6 };
        for (int step = 0; step < 3; step++)
        {
            for (int i = 0; i < perfects[step]; i++)
            {
                // Checked before every tap, so the combo text must not appear one perfect early.
                Assert.NotEqual(combos[step], TextOf("txtCombo"));
                TapFace();
            }
            Assert.Equal(combos[step], TextOf("txtCombo"));
        }
        for (int i = 0; i < 4; i++)
        {
            TapFace();
        }
        Assert.Equal(0, GameManager.Instance.GetCurrency());
        TapFace();
        Assert.Equal(1, GameManager.Instance.GetCurrency());
        Assert.True(Active("WinCoin"));
        Assert.Equal("startCoin", Trigger("WinCoin"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AnyOtherGradeOrALostLifeEndsTheCombo(bool great)
    {
        StartMatch();
        NoObstacles();
        for (int i = 0; i < 4; i++)
        {
            TapFace();
        }
        Assert.Equal("COMBO x2", TextOf("txtCombo"));
        if (great)
        {
            // The test expects a tap with argument 1.9 to grade Great, which must reset the combo.
            TapFace(1.9f);
            Assert.Equal("Great", TextOf("txtInfoBottom"));
        }
        else
        {
            // Otherwise the face is left alone until it costs a life.
            Assert.True(WaitUntil(() => !Active("imgLife2")));
        }
        Assert.Equal("", TextOf("txtCombo"));
        for (int i = 0; i < 3; i++)
        {
            ParticleSystem particles = The<ComboParticles>().transform.GetChild(i).GetComponent<ParticleSystem>();
            // All three particle systems under ComboParticles must stop: neither paused nor still
            // emitting.
            Assert.False(particles.isPaused || particles.emission.enabled);
        }
    }

    [Fact]
    public void AMissedFaceCostsALifeAndTheLastEndsTheMatch()
    {
        StartMatch();
        Assert.True(WaitUntil(() => !Active("imgLife2")));
        Assert.Equal("startFadeOut", Trigger("imgLoseLife"));
        Assert.StartsWith("errorMovingPlane", Trigger("FacesError"));
        // The match must end within 12 seconds of the first lost life. Then the failed score
        // report must be logged and a best score of 0 saved.
        Assert.True(WaitUntil(() => GameManager.Instance.GetPartidaAcabada(), 12));
        Assert.Contains("could not report score 0", Log);
        Assert.Contains("\"bestScore\":0", Save);
        Assert.Equal("tgDie", Trigger("Main Camera"));
        // The menu load must come between 1.9 and 2.1 seconds after the death checks.
        Run("wait 1.9");
        Assert.Equal("Game", Host.LoadedScene);
        Run("wait 0.2");
        Assert.Equal("SimpleMenu", Host.LoadedScene);
        Assert.True(Active("pnlAds"));
        Assert.False(Active("Menu"));
    }

    [Fact]
    public void AnActiveShieldTakesTheFirstHit()
    {
        StartMatch("\"shieldActive\":true");
        Assert.True(Active("imgShield"));
        // The shield icon goes instead of a life: a second after it hides, imgLife2 is still shown
        // and the flag is cleared.
        Assert.True(WaitUntil(() => !Active("imgShield")));
        Run("wait 1");
        Assert.True(Active("imgLife2"));
        Assert.False(GameManager.Instance.GetShieldActive());
    }

    [Fact]
    public void NoSecondLifeIsLostInsideTheInvulnerabilityWindow()
    {
        StartMatch();
        NoObstacles();
        LifeController life = The<LifeController>();
        // Two losses at once count as one, taking numLifes from 3 to 2; a loss 1.7 s later is
        // still ignored, while one at 1.9 s counts, so the window ends between those times.
        life.LooseLife("MovingPlane0");
        life.LooseLife("MovingPlane0");
        Assert.Equal(2, (int)Field(life, "numLifes"));
        Run("wait 1.7");
        life.LooseLife("MovingPlane0");
        Assert.Equal(2, (int)Field(life, "numLifes"));
        Run("wait 0.2");
        life.LooseLife("MovingPlane0");
        Assert.Equal(1, (int)Field(life, "numLifes"));
    }

    [Fact]
    public void TheSpeedRisesToAbout14After30SecondsAnd2After50()
    {
        StartMatch();
        NoObstacles();
        float start = Time.unscaledTime;
        PlayUntil(start, 30);
        // The speed is read through Time.timeScale: about 1.4 at 30 seconds of play and about 2 at
        // 50.
        Assert.InRange(Time.timeScale, 1.37f, 1.43f);
        PlayUntil(start, 50);
        Assert.InRange(Time.timeScale, 1.95f, 2.05f);
    }

    [Theory]
    [InlineData("turboBought", "turboActive", 3)]
    [InlineData("hardcoreBought", "hardcoreActive", 1)]
    public void TurboAndHardcoreRaiseThePointsAndChangeTheMatch(string bought, string active, int lifes)
    {
        StartMatch("\"" + bought + "\":true,\"" + active + "\":true");
        NoObstacles();
        GameController game = The<GameController>();
        // Turbo keeps three lives, breaks at scale 1.82 and starts between 1.3 and 1.35. Hardcore
        // has one life, so imgLife1 is hidden, and breaks at 1.4, starting between 1 and 1.05.
        // Both pay 15 for a perfect instead of 10.
        Assert.Equal(lifes == 3 ? 1.82f : 1.4f, game.breakTimeScale, 3);
        Assert.InRange(Time.timeScale, lifes == 3 ? 1.3f : 1f, lifes == 3 ? 1.35f : 1.05f);
        Assert.Equal(lifes == 3, Active("imgLife1"));
        TapFace();
        Run("wait 1");
        Assert.Equal("15", TextOf("txtScore"));
    }

    [Fact]
    public void AnObstacleComesEveryFourSecondsOfPlayAndTheEdgesViewNeverTwiceInARow()
    {
        StartMatch();
        SecundaryMechanicsController mechanics = The<SecundaryMechanicsController>();
        Run("wait 3.7");
        // -1 means no obstacle yet: none by 3.7 s, one by 4.1 s.
        Assert.Equal(-1, (int)Field(mechanics, "_previousObstacle"));
        Run("wait 0.4");
        Assert.NotEqual(-1, (int)Field(mechanics, "_previousObstacle"));
        MethodInfo random = typeof(SecundaryMechanicsController).GetMethod("RandomObstacle", BindingFlags.Instance | BindingFlags.NonPublic);
        int previous = -1;
        for (int i = 0; i < 200; i++)
        {
            // 200 direct draws; obstacle 3, the one this test treats as the edges view, must never
            // follow itself.
            random.Invoke(mechanics, null);
            int now = (int)Field(mechanics, "_previousObstacle");
            Assert.False(previous == 3 && now == 3);
            previous = now;
        }
    }

    [Fact]
    public void TheCubeTurnsByItselfBeforeAFace()
    {
        StartMatch();
        NoObstacles();
        The<GameController>().NextRandomRotation();
        int[] before = (int[])Cube.facesOrder.Clone();
        Assert.True(WaitUntil(() => ActiveFace() != null));
        Assert.Equal("ActivateWarning", Trigger("Cube"));
        Run("wait 0.6");
        Assert.NotEqual(before, Cube.facesOrder);
        Cube.RandomRotation(2);
        Run("wait 0.35", "swipe 300 900 700 900");
        // A swipe made 0.35 s into a random turn must not leave the cube misaligned once the turn
        // and the swipe back finish.
        Assert.True(WaitUntil(() => !(bool)Field(Cube, "_isRotating")));
        Run("swipe 700 900 300 900", "wait 1");
        AssertTheSlotsFaceTheirSides();
    }

    [Fact]
    public void AFaceFadesOut()
    {
        StartMatch();
        NoObstacles();
        The<GameController>().NextFaceTransparent();
        Assert.True(WaitUntil(() => ActiveFace() != null));
        Run("wait 0.35");
        // 0.35 s after appearing, the face's alpha must be at most 0.01.
        Assert.True(ActiveFace().GetComponent<Renderer>().material.color.a <= 0.01f);
    }

    [Fact]
    public void AFaceJumpsToTheOppositeSide()
    {
        StartMatch();
        NoObstacles();
        The<GameController>().NextFaceChanges();
        Assert.True(WaitUntil(() => ActiveFace() != null));
        PlaneController face = ActiveFace();
        Assert.Same(GameManager.Instance.GetMeshes()[1], face.GetComponent<MeshFilter>().mesh);
        // A negative dot product puts the face on the side opposite its own normal; 1.1 s later it
        // is back at posInitial.
        Assert.True(Vector3.Dot(face.transform.position, Cube.transform.rotation * FaceNormals[face.faceNumber]) < 0);
        Run("wait 1.1");
        Assert.Equal(face.posInitial, face.transform.localPosition);
    }

    [Fact]
    public void TheEdgesViewHoldsTheBackgroundAndEndsByItself()
    {
        StartMatch();
        NoObstacles();
        Color before = Camera.main.backgroundColor;
        Run("wait 1");
        // The background changes within a second of normal play; during the edges view it holds
        // for 2 s, the Edges object is gone by 3 s, and the colour changes again after that.
        Assert.NotEqual(before, Camera.main.backgroundColor);
        Cube.GetComponent<ViewEdges>().ActivateViewEdges();
        Run("wait 0.1");
        before = Camera.main.backgroundColor;
        Assert.True(Active("Edges"));
        Run("wait 2");
        Assert.Equal(before, Camera.main.backgroundColor);
        Run("wait 1");
        Assert.False(Active("Edges"));
        Run("wait 0.5");
        Assert.NotEqual(before, Camera.main.backgroundColor);
    }

    [Fact]
    public void TheFpsLabelIsOnTheGameScreen()
    {
        StartMatch();
        // The last non-empty line of the show output must be the fps label.
        Assert.Contains("fps)", Run("show").Split('\n').Last(l => l.Length > 0));
    }

    [Theory]
    [InlineData(1.19f, "Perfect")]
    [InlineData(0.9f, "Perfect")]
    [InlineData(1.34f, "Excellent")]
    [InlineData(1.4f, "Great")]
    [InlineData(2.22f, "")]
    public void TheGradeFollowsTheScale(float scale, string grade)
    {
        StartMatch();
        NoObstacles();
        Assert.True(WaitUntil(() => ActiveFace() != null));
        PlaneController face = ActiveFace();
        // Turns the active face to the front, forces its scale, then taps its slot. At 0.9 and
        // 1.19 the grade is Perfect, 1.34 Excellent and 1.4 Great; at 2.22 nothing is graded and a
        // life is lost.
        Run(SwipeToFront(Array.IndexOf(Cube.facesOrder, face.faceNumber)), "wait 0.3");
        face.transform.localScale = new Vector3(scale, scale, scale);
        Run("tap " + Slots[Cube.GetIntTypeByFace(face.faceNumber)], "wait 0.5");
        Assert.Equal(grade, TextOf("txtInfoBottom"));
        Assert.Equal(grade != "", Active("imgLife2"));
    }

    [Fact]
    public void TheTutorialLetsOnlyItsSwipeTurnAndItsTapScore()
    {
        Start();
        Run("click btPlay", "wait 1");
        int[] before = (int[])Cube.facesOrder.Clone();
        // A swipe the wrong way and a tap before the swipe step is done must change nothing.
        Run("swipe 700 900 300 900", "wait 0.5", "tap 710 862", "wait 0.5");
        Assert.Equal(before, Cube.facesOrder);
        Assert.Equal("Swipe to turn the cube", TextOf("txtTutorial"));
        Assert.Equal("", TextOf("txtInfoBottom"));
        // After the right swipe, a tap on the other slot neither scores nor costs a life.
        Run("swipe 300 900 700 900", "wait 0.2", "tap 370 862", "wait 0.5");
        Assert.Equal("", TextOf("txtInfoBottom"));
        Assert.True(Active("imgLife2"));
        Assert.Equal("Tap the face to score", TextOf("txtTutorial"));
    }
}
