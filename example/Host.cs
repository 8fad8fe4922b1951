/*
 * Runs the scene that GameScene builds, one fixed step per frame: each frame calls Engine.Frame
 * and then Contacts, which settles the figure on the platform and sends trigger messages to the
 * feet or head objects. Run turns one typed line into simulated mouse or touch input followed by a
 * number of frames, and Show prints the active panels, buttons, texts, hat and colour of both
 * figures, and visible effects. Press and Release only set Input fields, which take effect in the
 * Frames call that follows them.
 */
using System;
using System.Linq;
using UnityEngine;

// The engine host's part: fixed 1/60 s frames, input from typed commands, the platform contacts
// of the figure, and the screen printed as text.
public class Host
{
    /// <summary>
    /// About 0.0167 s per frame, so "wait 60" advances one second.
    /// </summary>
    public const float Step = 1f / 60;
    /// <summary>
    /// The figure counts as over the platform while its x is within 1.5 of the platform's x.
    /// </summary>
    private const float PlatformHalfWidth = 1.5f;
    /// <summary>
    /// Lies far from every button, since buttons start at (20, 20), so "hold" presses on empty
    /// space.
    /// </summary>
    private static Vector3 emptySpace = new Vector3(-50, -50, 0);
    // The copies of the effect prefabs and the figure's own effect objects; the inactive originals are not shown.
    private static string[] effects = { "successStars", "upVote", "downVote", "lasers", "charS08liftoff", "explode", "explode2", "bones",
        "rainbow", "batCape", "charS08particle", "punkish", "sweatDropL", "sweatDropR" };

    public GameScene scene;
    private bool useTouch;
    /// <summary>
    /// Set while the figure is above RestY or rising. This limits OnTriggerEnter to the first
    /// grounded frame after a flight.
    /// </summary>
    private bool airborne;

    public Host(string saveFile, bool useTouch)
    {
        this.useTouch = useTouch;
        // The save file is opened before the scene's scripts are created.
        PlayerPrefs.Open(saveFile);
        scene = new GameScene(useTouch);
    }

    public bool Quit { get { return Application.quitRequested; } }

    public void Frames(int count)
    {
        // Stops early once a quit is requested, even partway through a count.
        for (var i = 0; i < count && !Quit; i++)
        {
            Engine.Frame(Step);
            Contacts();
        }
    }

    // The figure's body stops on the platform; it lands on its feet within 50 degrees of upright,
    // else on its head. Spin, scoring and failing stay in the game's scripts.
    private void Contacts()
    {
        var body = scene.charCollider.rigidbody;
        var t = body.transform;
        // A kinematic body, or one more than 1.5 away sideways (for example x = 2 over a platform
        // at 0), gets no contact and keeps falling.
        if (body.isKinematic || Mathf.Abs(t.position.x - scene.platform.transform.position.x) > PlatformHalfWidth) return;
        if (t.position.y > GameScene.RestY || body.velocity.y > 0)
        {
            airborne = true;
            return;
        }
        // Snaps the body onto RestY and zeroes its velocity, so the game's own physics never
        // carries it below the platform.
        t.position = new Vector3(t.position.x, GameScene.RestY, t.position.z);
        body.velocity = new Vector3();
        var angle = t.localEulerAngles.z;
        // The angle lies in 0 to 360, so upright means at most 50 or at least 310. For example,
        // 330 (tilted -30) lands on the feet, and 180 lands on the head.
        var onFeet = angle <= 50 || angle >= 310;
        var ground = scene.platform.collider;
        if (airborne) (onFeet ? scene.feet : scene.head).SendMessage("OnTriggerEnter", ground);
        airborne = false;
        if (onFeet) scene.feet.SendMessage("OnTriggerStay", ground);
    }

    public void Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The second word counts frames if it is an integer; otherwise the count is 1. A negative
        // number runs no frames.
        var count = words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1;
        switch (words[0])
        {
            case "click":
                var button = Engine.objects.Where(o => o.tag == "Button" && o.name == (words.Length > 1 ? words[1] : ""))
                    .OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
                if (button == null)
                {
                    Console.WriteLine("no button named " + string.Join(" ", words.Skip(1)));
                    return;
                }
                // Presses at the button's world position, which the camera maps one to one from
                // screen coordinates, then holds for one frame and releases for another.
                Press(button.transform.position);
                Frames(1);
                Release();
                Frames(1);
                break;
            case "hold":
                Press(emptySpace);
                Frames(count);
                break;
            case "release":
                Release();
                Frames(1);
                break;
            case "wait":
                Frames(count);
                break;
            case "key":
                // Only Escape sets a key. Any other word still runs one frame.
                if (words.Length > 1 && words[1] == "Escape") Input.keyDown = KeyCode.Escape;
                Frames(1);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click NAME, hold N, release, wait N, key Escape, show");
                break;
        }
    }

    // A touch also counts as mouse button 0, as in Unity.
    private void Press(Vector3 at)
    {
        Input.mousePosition = at;
        Input.mouseHeld = Input.mouseDown = true;
        if (useTouch) Input.touches = new[] { new Touch { position = at, phase = TouchPhase.Began } };
    }

    private void Release()
    {
        Input.mouseHeld = false;
        Input.mouseUp = true;
        // With touch, the release is a single Ended touch at the last pressed position.
        if (useTouch) Input.touches = new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Ended } };
    }

    public void Show()
    {
        var shown = Engine.objects.Where(o => o.activeInHierarchy).ToArray();
        Console.WriteLine("screens: " + string.Join(" ", scene.panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        Console.WriteLine("buttons: " + string.Join(" ", shown.Where(o => o.tag == "Button").Select(o =>
            o.GetComponent<SpriteRenderer>() != null ? o.name + "[" + o.GetComponent<SpriteRenderer>().sprite.name + "]" : o.name)));
        Console.WriteLine("text: " + string.Join(", ", shown.Where(o => o.GetComponent<TextMesh>() != null)
            .Select(o => o.name + " '" + o.GetComponent<TextMesh>().text + "'")));
        // Array.IndexOf prints -1 for any colour not in scene.colors.
        Console.WriteLine("figure: hat " + scene.figureHat.sprite.name + ", colour " + Array.IndexOf(scene.colors, scene.charCore.GetComponent<SpriteRenderer>().color)
            + "; logo: hat " + scene.logoHat.sprite.name + ", colour " + Array.IndexOf(scene.colors, scene.logoChar.GetComponent<SpriteRenderer>().color));
        // TrimEnd drops the trailing space when no effect is visible.
        Console.WriteLine(("effects: " + string.Join(" ", shown.Where(o => effects.Contains(o.name)).Select(o => o.name))).TrimEnd());
    }
}
