// The start: does the Unity host's part. It registers the two scenes, loads the menu, runs the
// frame loop of the engine stand-in in stubs/ and takes typed commands, one a line (README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set by the Application.quitting handler. The loop checks it before reading each line, so a
    /// command that quits still finishes its frame and the loop ends before the next read.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        // Registration has to come first, because SceneManager.Load calls the builder stored under
        // the index and a missing index would throw.
        Scenes.Register();
        Application.quitting += () => quit = true;
        SceneManager.Load(0);
        // Load only builds the scene and wakes it. This first frame runs the Start methods before
        // any command is read.
        Step();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>One frame, and one more when it loaded a scene, so that the new scene starts.</summary>
    static void Step()
    {
        // Frame returns true when it ended by loading a scene. The new scene has been built and
        // woken but none of its Start methods has run, so the second frame gives them their first
        // Start and Update.
        if (SceneManager.Frame()) SceneManager.Frame();
    }

    /// <summary>Runs one typed command, then at least one frame.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line runs no frame.
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Converts seconds to frames at 60 a second, with Math.Round. The loop starts
                    // at 1 because the Step at the end of Run adds the last frame: "wait 2" gives
                    // 120 frames, 119 here and 1 after. A missing or unparsable number throws and
                    // is printed by the catch below.
                    var frames = Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                    for (int i = 1; i < frames; i++) Step();
                    break;
                case "key":
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "enter":
                case "exit":
                    // Stands in for the selected helicopter touching the landing spot. It finds
                    // the first HeliTrigger under the current level and sends the trigger message
                    // with that helicopter's Collider as the argument.
                    var game = GameController._instance;
                    var spot = game.Levels[game.Levelno].transform.GetComponentInChildren<HeliTrigger>();
                    spot.gameObject.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", game.Helicopter[game.HeliSelected].GetComponent<Collider>());
                    break;
                case "show":
                    foreach (var root in SceneManager.objects.Where(g => g.transform.parent == null).ToList()) Show(root.transform, "");
                    Console.WriteLine("Time.timeScale " + Time.timeScale);
                    // File.ReadAllLines throws while the PlayerPrefs file does not exist yet. The
                    // catch then prints only the exception's message.
                    Console.WriteLine("PlayerPrefs: " + string.Join(", ", File.ReadAllLines(PlayerPrefs.path)));
                    break;
                case "gizmos":
                    // The ToList snapshot lets a handler create or destroy objects without
                    // breaking the enumeration.
                    foreach (var go in SceneManager.objects.Where(g => g.activeInHierarchy).ToList()) go.SendMessage("OnDrawGizmos");
                    break;
                default:
                    // Any other first word is taken as the type name of a script, e.g. "Mainmenu
                    // play".
                    Press(words);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps an exception thrown inside the called script in a
            // TargetInvocationException. That case prints the inner exception in full; any other
            // error prints only its message.
            Console.WriteLine(e is TargetInvocationException ? e.InnerException : e.Message);
        }
        // Runs even after an error, so every non-blank command advances time.
        Step();
    }

    /// <summary>The first component of that script on an active object.</summary>
    public static Component Script(string name) =>
        SceneManager.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == name);

    /// <summary>A button press: calls that public method, or sets that field or property.</summary>
    static void Press(string[] words)
    {
        // A null script means no component of that type name sits on an active object.
        var script = Script(words[0]);
        var type = script?.GetType();
        // A missing member name becomes "", and a missing value becomes null.
        var member = words.ElementAtOrDefault(1) ?? "";
        var value = words.ElementAtOrDefault(2);
        if (script == null)
        {
            Console.WriteLine("No active " + words[0]);
        }
        else if (type.GetMethod(member) is MethodInfo method)
        {
            // Every parameter receives the same third word, converted to that parameter's type. A
            // method with no parameters gets an empty array. A value type given null throws inside
            // Convert.ChangeType and is printed by Run.
            method.Invoke(script, method.GetParameters().Select(p => Value(value, p.ParameterType)).ToArray());
        }
        else if (type.GetField(member) is FieldInfo field)
        {
            // Only public members are found. A property such as Behaviour.enabled goes through its
            // setter, so enabling or disabling also sends OnEnable or OnDisable.
            field.SetValue(script, Value(value, field.FieldType));
        }
        else if (type.GetProperty(member) is PropertyInfo property)
        {
            property.SetValue(script, Value(value, property.PropertyType));
        }
        else
        {
            Console.WriteLine(words[0] + " has no " + member);
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same way under any system locale.
    /// </summary>
    static object Value(string text, Type type) => Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    static void Show(Transform t, string indent)
    {
        var go = t.gameObject;
        // An inactive object hides its whole subtree.
        if (!go.activeSelf) return;
        // Position and scale are printed only when they differ from the origin and from (1, 1, 1).
        var place = t.position.Equals(default(Vector3)) ? "" : " at " + t.position;
        var scale = t.localScale.Equals(new Vector3(1, 1, 1)) ? "" : " scale " + t.localScale;
        // Identical descriptions are merged with a count in first-seen order, e.g. two "
        // BoxCollider" parts become " BoxCollider x2".
        Console.WriteLine(indent + go.name + place + scale + string.Concat(go.GetComponents<Component>().Select(Describe).GroupBy(d => d).Select(d => d.Count() > 1 ? d.Key + " x" + d.Count() : d.Key)));
        foreach (Transform child in t) Show(child, indent + "  ");
    }

    /// <summary>
    /// The first matching arm wins, so Button and AudioSource keep their own markers ahead of the
    /// general "(off)" arm. A playing AudioSource shows "(played)" even when it is disabled.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Transform => "",
        Text text => $" \"{text.text}\"",
        Image image => $" [fill {image.fillAmount:0.00} {image.sprite?.name}]",
        Button button => button.enabled ? " [usable]" : " [locked]",
        Rigidbody body => body.isKinematic ? " Rigidbody(held)" : " Rigidbody",
        AudioSource audio => audio.isPlaying ? " AudioSource(played)" : $" AudioSource{(audio.enabled ? "" : "(off)")}",
        EllipsoidParticleEmitter emitter => $" Emitter({emitter.minEmission}-{emitter.maxEmission})",
        Behaviour { enabled: false } => " " + c.GetType().Name + "(off)",
        _ => " " + c.GetType().Name,
    };
}
