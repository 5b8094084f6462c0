// The example: does Unity's part for the game's scripts. It holds the build list, builds each
// scene with only the objects the scripts look up or are handed (blank placeholder art), runs the
// stand-in's frames and reads the player's commands, one a line, from stdin. See README.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
    /// <summary>
    /// Seventeen scene names by build index: "Story" at 0, "Level_Home" at 1, then "Level1" to
    /// "Level15" at 2 to 16. The load command turns a name back into its index with Array.IndexOf.
    /// </summary>
    static readonly string[] BuildList = new[] { "Story", "Level_Home" }.Concat(Enumerable.Range(1, 15).Select(n => "Level" + n)).ToArray();

    readonly TextWriter output;
    /// <summary>The projectile script of the last level loaded.</summary>
    Type projectile = typeof(Bullet);

    /// <summary>
    /// Each stdin line is one command. A command that throws prints "error:" with its message and
    /// the loop reads on, so one bad line does not end the run; the run stops only at end of input.
    /// </summary>
    public static void Main()
    {
        var host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { host.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>Starts as the engine does, with scene 0.</summary>
    public Host(TextWriter output)
    {
        this.output = output;
        // Reset must come before LoadScene, since it gives the engine the build list and Build,
        // which LoadScene calls to make the scene's objects. It also empties prefs and resets time
        // scale and volume.
        Engine.Reset(output, BuildList, Build);
        Engine.LoadScene(0);
    }

    public void Run(string line)
    {
        output.WriteLine("> " + line);
        // Runs of spaces give no empty words, so a blank line gives an empty array and takes the
        // "" case: it is echoed and nothing more.
        var word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length == 0 ? "" : word[0])
        {
            case "":
                break;
            case "load":
                // An optional third word picks the projectile script by class name, and the choice
                // stays for later loads. A name other than these three makes Single throw before
                // the scene changes.
                if (word.Length > 2) projectile = new[] { typeof(Bullet), typeof(EggMasher), typeof(Level2) }.Single(t => t.Name == word[2]);
                Engine.LoadScene(Array.IndexOf(BuildList, word[1]));
                break;
            case "run":
                // Seconds become frames of 1/60 s, rounded: "run 0.5" gives 30 frames and "run
                // 0.004" gives none.
                for (var frames = Math.Round(Number(word[1]) * 60); frames > 0; frames--) Engine.Frame();
                break;
            case "click":
                // Click coordinates come in a 1024x768 layout counted from the top left. They are
                // scaled to the screen and y is flipped to the bottom-left mouse origin, so "click
                // 512 100" gives (512, 668). Press, release and GUI click all fall in this one
                // frame.
                var point = new Vector3(Number(word[1]) * Screen.width / 1024, Screen.height - Number(word[2]) * Screen.height / 768, 0);
                Engine.Frame(point, true, true, true);
                break;
            case "drag":
                Drag(Find(word[1]), new Vector3(Number(word[2]), Number(word[3]), 0));
                break;
            case "hit":
                Engine.Contact(Find(word[1]), Find(word[2]));
                break;
            case "show":
                // The drawings are those of the last GUI pass. Objects without a Renderer print
                // neither shown nor hidden.
                foreach (var drawing in Engine.Drawn) output.WriteLine(drawing);
                foreach (var o in Engine.Objects)
                    output.WriteLine("object " + o.name + (o.active ? " active" : " inactive") + (o.renderer == null ? "" : o.renderer.enabled ? " shown" : " hidden") + " " + o.transform.position);
                break;
            case "prefs":
                foreach (var pref in Engine.Prefs) output.WriteLine("pref " + pref.Key + " = " + pref.Value);
                break;
            default:
                throw new ArgumentException("unknown command " + word[0]);
        }
    }

    /// <summary>
    /// Invariant culture reads "0.5" as a half on any system locale. Malformed text throws
    /// FormatException, which Main reports like any other command error.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Unlike GameObject.Find, this also sees inactive objects, so commands can name anything the
    /// scene made. With duplicate names, the first one made wins.
    /// </summary>
    static GameObject Find(string name)
    {
        var found = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    /// <summary>Press on the object, move the mouse over five frames by (dx, dy) world units, release.</summary>
    static void Drag(GameObject target, Vector3 pull)
    {
        // The start point is taken once, so the path stays fixed even if the object moves while
        // dragged. Screen points are recomputed each frame from the camera's current position.
        var from = target.transform.position;
        Engine.Frame(Camera.main.WorldToScreenPoint(from), true, false, false);
        // Seven frames in all: a press at the start, five moves at fifths of the pull (dx 5 moves
        // by 1, 2, 3, 4, 5 units), then a release at the full pull.
        for (var step = 1; step <= 5; step++) Engine.Frame(Camera.main.WorldToScreenPoint(from + pull * (step / 5f)), false, false, false);
        Engine.Frame(Camera.main.WorldToScreenPoint(from + pull), false, true, false);
    }

    /// <summary>
    /// Called by the engine's LoadScene with the scene's name. Any name but the two fixed ones must
    /// be "Level" plus a number, since int.Parse of the rest gives the level number.
    /// </summary>
    void Build(string scene)
    {
        if (scene == "Story")
        {
            var story = Make("Main Camera", "MainCamera", 0, 12, typeof(Camera), typeof(StoryScene)).GetComponent<StoryScene>();
            story.transform.position = new Vector3(0, 12, -10);
            story.Target1 = Make("Target1", null, 10, 12).transform;
            story.Target2 = Make("Target2", null, 30, 12).transform;
        }
        else if (scene == "Level_Home")
        {
            Make("Main Camera", "MainCamera", 0, 0, typeof(Camera));
            Make("Home", null, 0, 0, typeof(HomeScreen));
        }
        else Level(int.Parse(scene.Substring("Level".Length)));
    }

    /// <summary>
    /// Every level gets the same layout. Only the number handed to the projectile script and the
    /// chosen projectile type differ.
    /// </summary>
    void Level(int number)
    {
        var camera = Make("Main Camera", "MainCamera", 10, 6, typeof(Camera), typeof(MainCamera));
        camera.transform.position = new Vector3(10, 6, -10);
        // With the 768-pixel screen height this gives 20/768 world units per pixel, so the view
        // spans y from -4 to 16 and about 26.7 units of x around 10.
        camera.GetComponent<Camera>().orthographicSize = 10;
        var bird = Make("Bird", null, 0, 0, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(AudioSource));
        // Without this, Rigidbody.Step would pull the bird down from the first frame.
        bird.rigidbody.useGravity = false;
        // EggMasher's egg waits in the sling as a trigger and stops being one when thrown.
        bird.GetComponent<Collider>().isTrigger = projectile == typeof(EggMasher);
        var view = camera.GetComponent<MainCamera>();
        view.Target1 = Make("Target1", null, 10, 6).transform;
        view.Target2 = Make("Target2", null, 60, 6).transform;
        view.Target = bird.transform;

        // The script is added here, not through Make. Art fills it first, and the Set calls below
        // then replace the blank prefabs Art gave its GameObject fields with the real scene
        // objects.
        var script = Art(bird.AddComponent(projectile));
        // Set skips fields the script lacks, so each projectile type takes only the ones it
        // declares.
        Set(script, "currentLevel", number);
        Set(script, "mainCamera", camera);
        Set(script, "ropes", new[] { Make("Rope1", null, 0, 0, typeof(LineRenderer)), Make("Rope2", null, 0, 0, typeof(LineRenderer)) });
        Set(script, "bannerAd", Make("BannerAd", null, 10, -4));
        Set(script, "interstitialAd", Make("InterstitialAd", null, 10, 6));

        Make("Border", "Border", 30, -5);
        Make("Arrow", "Arrow", 0, 0, typeof(Renderer));
        Make("Pointer", "Pointer", 0, 0);
        Make("MainCage", "MainCage", 25, 8);
        Make("Cage", "cage", 25, 8, typeof(Collider), typeof(Renderer));
        Make("Cagebase", "Cagebase", 25, 7, typeof(Collider), typeof(Renderer));
        Make("Egg", "Egg", 25, 8, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(AudioSource), typeof(Egg)).rigidbody.useGravity = false;
        Make("Omlete", "Omlete", 25, 0, typeof(Renderer));
        Make("Nest", "Nest", 25, 0, typeof(Collider));
        Make("Ground", "Ground", 30, -4, typeof(Collider));
        Make("Crate", "Crate", 35, -3, typeof(Collider));
        Make("Hero", "Hero", 0, 0, typeof(Renderer));
        Make("Pan", "Pan", 30, 7, typeof(Collider));
        Make("OmletePan", "OmletePan", 30, 7, typeof(Renderer));
        Make("Bowl", "Bowl", 40, 0, typeof(Collider));
        Make("Box", "2Box", 35, 0, typeof(Collider), typeof(Renderer));
        // As triggers, these make Engine.Contact send OnTriggerEnter rather than OnCollisionEnter.
        Make("Flappy1", "Flappy", 30, 12, typeof(Collider), typeof(Renderer)).GetComponent<Collider>().isTrigger = true;
        Make("Flappy2", "Flappy", 45, 12, typeof(Collider), typeof(Renderer)).GetComponent<Collider>().isTrigger = true;
        Make("middlewall", "middlewall", 20, 5, typeof(Collider)).GetComponent<Collider>().isTrigger = true;
        Make("sidewall", "sidewall", 62, 5, typeof(Collider)).GetComponent<Collider>().isTrigger = true;
        Make("Obstacle", null, 30, 14, typeof(Collider), typeof(AudioSource), typeof(Obstacles));
        // Ten markers: extraPlayer1 at x -2 through extraPlayer10 at x -11, all at y -3.
        for (var i = 1; i <= 10; i++) Make("extraPlayer" + i, null, -1 - i, -3, typeof(Renderer));
        Make("Cloud", null, 58, 15, typeof(Clouds));
    }

    static GameObject Make(string name, string tag, float x, float y, params Type[] parts)
    {
        // A null tag becomes "Untagged". The constructor adds the object to the scene's list.
        var o = new GameObject(name) { tag = tag ?? "Untagged" };
        o.transform.position = new Vector3(x, y, 0);
        foreach (var part in parts) Art(o.AddComponent(part));
        return o;
    }

    /// <summary>Blank placeholder art: each public texture, clip, material and prefab field of a script gets a blank object named after the field.</summary>
    static Component Art(Component part)
    {
        // Only scripts have art fields; Camera, Collider and other engine parts are returned
        // untouched.
        if (!(part is MonoBehaviour)) return part;
        // Only public instance fields are filled. Private fields, properties and arrays are left
        // as they are.
        foreach (var field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // GameObject fields get a prefab outside the scene, which never shows in Objects.
            // Non-component Unity objects such as textures, clips and materials are made blank and
            // named after their field, so drawings and sounds print that field name. Component
            // fields stay null.
            if (field.FieldType == typeof(GUIStyle)) field.SetValue(part, new GUIStyle());
            else if (field.FieldType == typeof(GameObject)) field.SetValue(part, Engine.Prefab(field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Object)) && !field.FieldType.IsSubclassOf(typeof(Component)))
            {
                var art = (Object)Activator.CreateInstance(field.FieldType);
                art.name = field.Name;
                field.SetValue(part, art);
            }
        }
        return part;
    }

    static void Set(Component script, string field, object value)
    {
        // Only public fields are found. A missing field is skipped silently, while a value of the
        // wrong type makes SetValue throw.
        var found = script.GetType().GetField(field);
        if (found != null) found.SetValue(script, value);
    }
}
