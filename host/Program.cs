// The start: does Unity's part and no more. It registers the scenes, loads the garage, runs frames of
// 1/60 s and reads commands, one a line, from standard input or from the file named as its argument,
// until quit or the end of input. The screen is shown as text by the show command.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each command line is echoed with a "&gt; " prefix before it runs, so the output reads as a
/// transcript of commands and what they printed.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // A file path as first argument replaces standard input; reading stops at the file's end,
        // which ends the run the same way as the end of console input.
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        // Scene 0 is the garage, named as GameMgr.garageName; a map's race is scene sceneId + 1.
        SceneManager.AddScene("Garage", Scenes.Garage);
        SceneManager.AddScene("Race0", Scenes.Race);
        SceneManager.AddScene("Race1", Scenes.Race);
        SceneManager.LoadScene(0);
        // Ten frames let Frame load the garage and send Start and the first Updates before any
        // command is read.
        Run(10);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank line is skipped with no echo and no
            // frame.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            // A missing word, such as click with no name, or a number that does not parse, throws
            // in here and is printed as a bad command; the loop goes on.
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("bad command: " + e.Message);
            }
            // Exactly one frame follows every command, bad ones included, so a press's effect on
            // held inputs is seen by one Update before the next command is read.
            Run(1);
        }
        Application.Quit();
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds become frames at 60 per second, rounded: wait 1.5 runs 90 frames and
                // wait 0.01 rounds 0.6 up to 1; a negative time runs none.
                Run((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
                return;
            case "show":
                Show();
                return;
            case "quit":
                Application.Quit();
                return;
        }
        // Every command past the first switch needs an object name as its second word, so a
        // one-word command that is not wait, show or quit ends up as a bad command.
        GameObject go = Find(words[1]);
        if (go == null)
        {
            Console.WriteLine("no active object " + words[1]);
            return;
        }
        // The pointer sits at the object's world x and y; the lambdas below all capture this one
        // data object, so the drag's change of position reaches every call made after it.
        PointerEventData data = new PointerEventData { position = new Vector2(go.transform.position.x, go.transform.position.y) };
        switch (words[0])
        {
            case "click":
                // Down, then up, then click: the order Unity's input module uses for a tap.
                Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                Pointer<IPointerClickHandler>(go, h => h.OnPointerClick(data));
                break;
            case "press":
                Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                break;
            case "release":
                Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                break;
            case "drag":
                Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                // The move is relative: drag imgMaps -100 20 on an object at (0, 0) sends one
                // OnDrag and then the release, both at (-100, 20).
                data.position = new Vector2(data.position.x + float.Parse(words[2], CultureInfo.InvariantCulture),
                    data.position.y + float.Parse(words[3], CultureInfo.InvariantCulture));
                Pointer<IDragHandler>(go, h => h.OnDrag(data));
                Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                break;
            case "select":
                // select NAME 2 writes 2 straight to the Dropdown's value, with no pointer events
                // sent.
                go.GetComponent<Dropdown>().value = int.Parse(words[2]);
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Hands a pointer event to each handler of the object; an exception is logged and the rest go on.
    /// </summary>
    static void Pointer<T>(GameObject go, Action<T> call)
    {
        // T is an interface, so every component implementing it is called, in the object's
        // component order.
        foreach (T handler in go.GetComponents<T>())
        {
            try
            {
                call(handler);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>
    /// The first active object of that name; "View/NAME" looks under the object named View only.
    /// </summary>
    static GameObject Find(string path)
    {
        // Only the last part and the first are used: A/B/C finds an object named C with an
        // ancestor named A at any depth, and B is ignored.
        string[] parts = path.Split('/');
        // Inactive objects are never found, and among equal names the earliest created wins, so a
        // name such as txtMiss, used under several views, needs its view as a prefix.
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            if (t.name != parts[parts.Length - 1]) continue;
            Transform up = t.parent;
            while (parts.Length > 1 && up != null && up.name != parts[0]) up = up.parent;
            // With a single part any name match returns; with more, the upward walk must have
            // stopped on the named ancestor instead of running past the root.
            if (parts.Length == 1 || up != null) return t.gameObject;
        }
        return null;
    }

    #region Show
    /// <summary>
    /// Each visible view's texts, buttons, dropdowns and images, then in a race what the camera sees.
    /// </summary>
    static void Show()
    {
        // Views are listed in creation order, each only while its ViewObject is active in the
        // hierarchy.
        foreach (ViewMono view in Object.FindObjectsOfType<ViewMono>())
        {
            if (!view.ViewObject.activeInHierarchy) continue;
            Console.WriteLine("[" + view.name + "]");
            Print(view.ViewObject.transform);
        }
        // The road lines appear only when GameMgr exists and has a car, which is the case in a
        // race.
        LineCarControl car = GameMgr.Instance == null ? null : GameMgr.Instance.lineCarControl;
        if (car == null) return;
        Vector3 p = car.transform.position;
        // view is the index of GameMgr.tran in cameraParent, or -1 when cameraParent is missing or
        // tran is not in it.
        int camera = GameMgr.Instance.cameraParent == null ? -1 : GameMgr.Instance.cameraParent.IndexOf(GameMgr.Instance.tran);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "road: car x={0:0.0} z={1:0.0} speed={2:0} view={3} lights={4} mirror={5} tilt={6:0.#}/{7:0.#}/{8:0.#}",
            p.x, p.z, car.CurrentSpeed, camera, OnOff(car.carLight.activeSelf), OnOff(car.backCamera.enabled),
            car.bodyRotationX, car.bodyRotationY, car.bodyRotationZ));
        foreach (CarAI ai in PoolW.Instance.caraiActive)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  ai car x={0:0.0} ahead={1:0.0}", ai.transform.position.x, ai.transform.position.z - p.z));
        }
        foreach (Prop prop in PoolManager.Instance.propList)
        {
            if (!prop.gameObject.activeSelf) continue;
            // Card types 0, 1 and 2 pick the colour; ahead is the card's z minus the car's, so it
            // turns negative once the card is passed.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} card x={1:0.0} ahead={2:0.0}",
                new[] { "yellow", "green", "blue" }[prop.type], prop.transform.position.x, prop.transform.position.z - p.z));
        }
    }

    static string OnOff(bool b)
    {
        return b ? "on" : "off";
    }

    static void Print(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            // An inactive child is skipped along with its whole subtree, so hidden dialogs print
            // nothing.
            if (!t.gameObject.activeSelf) continue;
            Text text = t.GetComponent<Text>();
            Image img = t.GetComponent<Image>();
            Button btn = t.GetComponent<Button>();
            Dropdown drop = t.GetComponent<Dropdown>();
            // Scale is printed only when x differs from 1; 1.2 prints as x1.20.
            string scale = t.localScale.x == 1 ? "" : string.Format(CultureInfo.InvariantCulture, " x{0:0.00}", t.localScale.x);
            if (text != null) Console.WriteLine("  " + t.name + " \"" + text.text + "\"" + scale);
            if (img != null)
            {
                // fill shows only below 1: the boost gauge at half a tank prints fill=0.50.
                string fill = img.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " fill={0:0.00}", img.fillAmount) : "";
                EventTrigger drag = t.GetComponent<EventTrigger>();
                // Images with EventTrigger entries, such as the level map, also print their local
                // position, which a drag changes.
                string at = drag != null && drag.triggers.Count > 0 ? " at " + t.localPosition : "";
                Console.WriteLine("  " + t.name + " <" + (img.sprite == null ? "" : img.sprite.name) + ">" + fill + at);
            }
            // One node can print up to four lines, one each for the text, image, button and
            // dropdown it holds.
            if (btn != null) Console.WriteLine("  " + t.name + (btn.interactable ? " [button]" : " [button, not interactable]"));
            if (drop != null) Console.WriteLine("  " + t.name + " [dropdown " + drop.value + "]");
            Print(t);
        }
    }
    #endregion
}
