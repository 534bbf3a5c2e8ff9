// The start: plays the host's part (what Unity's player does). It registers the two scenes, loads
// SimpleMenu, then reads command lines from standard input and runs frames of 1/60 s.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Takes an optional first argument as the random seed and feeds each line of standard
        /// input to one Runner. The loop ends on a quit line, on a quit the host requests, or when
        /// standard input is exhausted and ReadLine returns null.
        /// </summary>
        public static void Main(string[] args)
        {
            // The seed is parsed with the invariant culture. With no argument the seed is 0, so
            // two runs without arguments draw the same random sequence.
            Runner runner = new Runner(args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 0);
            string line;
            // Quit is checked before each read, so after a "quit" line no further input is
            // consumed.
            while (!runner.Quit && (line = Console.ReadLine()) != null)
            {
                runner.Execute(line);
            }
        }
    }

    /// <summary>
    /// One run of the game: a fresh world with the first scene loaded, driven line by line.
    /// </summary>
    public class Runner
    {
        public const float FrameTime = 1f / 60f;
        private bool _quit;

        /// <summary>
        /// The order matters. Scene builders must be registered before LoadScene can find
        /// "SimpleMenu", and the seed is set before the load so random draws made while the scene
        /// starts follow it. One frame then runs before the first command line.
        /// </summary>
        public Runner(int seed)
        {
            Host.Reset();
            Scenes.Register();
            UnityEngine.Random.InitState(seed);
            Host.LoadScene("SimpleMenu");
            Host.Frame(FrameTime);
        }

        public bool Quit
        {
            // True after a "quit" line or once the host reports a quit request, for example from
            // the game's own exit path.
            get { return _quit || Host.QuitRequested; }
        }

        public void Execute(string line)
        {
            // Empty entries are dropped, so "tap   10  20" still gives the three parts tap, 10 and
            // 20. Blank lines and lines starting with "#" do nothing.
            string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#"))
            {
                return;
            }
            switch (p[0])
            {
                case "wait":
                    Wait(Num(p[1]));
                    break;
                case "tap":
                    // A tap takes two frames at the same point: one with Began, then one with
                    // Ended.
                    Touch(TouchPhase.Began, Num(p[1]), Num(p[2]));
                    Touch(TouchPhase.Ended, Num(p[1]), Num(p[2]));
                    break;
                case "swipe":
                    // A swipe takes three frames: Began at the first point, then Moved and Ended
                    // at the second point.
                    Touch(TouchPhase.Began, Num(p[1]), Num(p[2]));
                    Touch(TouchPhase.Moved, Num(p[3]), Num(p[4]));
                    Touch(TouchPhase.Ended, Num(p[3]), Num(p[4]));
                    break;
                case "back":
                    // An empty touch array with Escape held for one frame stands for the device's
                    // back key.
                    Host.SetInput(new Touch[0], KeyCode.Escape);
                    Host.Frame(FrameTime);
                    break;
                case "click":
                    Click(p.Length > 1 ? p[1] : "");
                    break;
                case "show":
                    Console.Write(Show());
                    break;
                case "quit":
                    _quit = true;
                    break;
                default:
                    Console.WriteLine("unknown line: " + line.Trim());
                    break;
            }
        }

        public void Wait(float seconds)
        {
            // Seconds are rounded to whole frames. "wait 0.5" gives 0.5 / (1/60) = 30 frames,
            // "wait 0.01" gives 0.6, which rounds to 1 frame, and "wait 0.005" gives 0.3, which
            // rounds to no frame at all.
            int frames = (int)Math.Round(seconds / FrameTime);
            // The wait stops early once a quit is requested during it.
            for (int i = 0; i < frames && !Quit; i++)
            {
                Host.Frame(FrameTime);
            }
        }

        private static float Num(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        private static void Touch(TouchPhase phase, float x, float y)
        {
            // Each call sets a single finger (id 0) for exactly one frame. The next call replaces
            // that input.
            Host.SetInput(new[] { new Touch { fingerId = 0, phase = phase, position = new Vector2(x, y) } });
            Host.Frame(FrameTime);
        }

        /// <summary>
        /// A click as the event system gives it: the Button's onClick, or the Toggle flips; then one frame.
        /// </summary>
        private void Click(string name)
        {
            // Takes the first enabled Button or Toggle whose name equals the argument or whose
            // full path ends with "/" plus the argument. Several objects are named btBuy, so
            // "btBuy" hits whichever comes first, while "pnlHardcoreMode/btBuy" picks the Hardcore
            // one.
            Selectable target = Host.Roots().SelectMany(r => r.GetComponentsInChildren<Selectable>())
                .FirstOrDefault(s => (s is Button || s is Toggle) && s.enabled
                    && (s.name == name || Path(s.transform).EndsWith("/" + name)));
            if (target == null)
            {
                Console.WriteLine("click: no button " + name);
                return;
            }
            // A target that is found but not interactable is only reported, and no frame runs.
            if (!target.IsInteractable())
            {
                Console.WriteLine("click: " + name + " is not interactable");
                return;
            }
            // A Button has its onClick listeners invoked directly, and a Toggle has its isOn
            // flipped. The pointer input path is not used.
            if (target is Button)
            {
                ((Button)target).onClick.Invoke();
            }
            else
            {
                ((Toggle)target).isOn = !((Toggle)target).isOn;
            }
            // One frame follows either action so that its effects can settle before the next line.
            Host.Frame(FrameTime);
        }

        private static string Path(Transform t)
        {
            // Builds the slash-joined path from the root down, for example
            // "Canvas/MenuController/pnlInfo/btCloseInfo".
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        /// <summary>
        /// The screen as text: the active objects with their text, scale and last animator trigger, then
        /// the GUI labels of the last frame.
        /// </summary>
        public static string Show()
        {
            // Walks every root in the order Host.Roots returns them, then appends the GUI labels
            // the host collected.
            StringWriter w = new StringWriter();
            foreach (GameObject root in Host.Roots())
            {
                ShowObject(w, root.transform, 0);
            }
            foreach (string label in Host.GuiLabels)
            {
                w.WriteLine("GUI: " + label);
            }
            return w.ToString();
        }

        private static void ShowObject(StringWriter w, Transform t, int depth)
        {
            // An object that is inactive itself hides its whole subtree, because the recursion
            // stops here.
            if (!t.gameObject.activeSelf)
            {
                return;
            }
            // Indents two spaces per level of depth below the root.
            string line = new string(' ', 2 * depth) + t.name;
            Text text = t.GetComponent<Text>();
            // Text is shown in quotes only while the Text component is enabled. An object whose
            // Text is disabled prints just its name.
            if (text != null && text.enabled)
            {
                line += " \"" + text.text + "\"";
            }
            // Only the x scale is checked. 0.5 prints as "scale=0.50", and a scale of exactly 1
            // prints nothing.
            if (t.localScale.x != 1)
            {
                line += " scale=" + t.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
            }
            Animator animator = t.GetComponent<Animator>();
            // The last trigger set on the object's Animator is shown when there is one.
            if (animator != null && animator.lastTrigger != null)
            {
                line += " anim=" + animator.lastTrigger;
            }
            w.WriteLine(line);
            for (int i = 0; i < t.childCount; i++)
            {
                ShowObject(w, t.GetChild(i), depth + 1);
            }
        }
    }
}
