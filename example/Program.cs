// The host's part: builds the scenes in code, runs frames, feeds the Vertical axis, shows the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes, loads SampleScene and then reads console commands until end of input or
/// "quit". Every command that changes the game is followed by a printout of the screen.
/// </summary>
public static class Game
{
    public static void Main()
    {
        RegisterScenes();
        SceneManager.LoadScene("SampleScene");
        Show();
        // Console.ReadLine gives null at end of input, and the null-conditional Trim passes that
        // null on, so the loop ends there as well as on "quit".
        for (string line; (line = Console.ReadLine()?.Trim()) != null && line != "quit";)
        {
            var words = line.Split(' ');
            // The command word's index, minus one, becomes the Vertical axis value: "down" gives
            // -1, "wait" gives 0 and "up" gives 1. An unknown word gets index -1 and so yields -2,
            // which the check below rejects.
            var axis = Array.IndexOf(new[] { "down", "wait", "up" }, words[0]) - 1;
            // The manager is looked up by name on every command. After "home" it is null, because
            // the Home scene builds no objects, so restart and home then fall through to the help
            // text.
            var manager = GameObject.Find("GameManeger")?.GetComponent<GameManager>();
            // A move needs exactly two words and a number parsed with the invariant culture, so
            // "up 1.5" works in any locale.
            if (axis > -2 && words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out var seconds)) Run(axis, seconds);
            else if (line == "restart" && manager != null) manager.RestartGame();
            else if (line == "home" && manager != null) manager.HomeScene();
            else
            {
                Console.WriteLine("commands: up S, down S, wait S (seconds), restart, home, quit");
                // Skips the printout after the help text.
                continue;
            }
            Show();
        }
    }

    /// <summary>
    /// Sets the axis once for the whole span, and it stays set after the call returns. The span
    /// runs as fixed 0.02 s frames, so 1 second gives Math.Round(50) = 50 frames.
    /// </summary>
    public static void Run(float axis, float seconds)
    {
        Input.axes["Vertical"] = axis;
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) Engine.Frame(0.02f);
    }

    static void Show()
    {
        // A zero-length frame lets freshly built objects run Start, and any pending contacts fire,
        // before anything is printed, without advancing game time.
        Engine.Frame(0f);
        Console.WriteLine("scene " + SceneManager.loaded);
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            if (o.GetComponent<Text>() is Text text) Console.WriteLine($"{o.name}: {text.text}");
            if (o.name == "DeathScreen") Console.WriteLine("DeathScreen");
            var p = o.transform.position;
            // Adding 0 turns a rounded -0 into +0, so a coordinate such as -0.04 prints as 0.0
            // rather than -0.0.
            if (o.GetComponent<CircleCollider2D>() != null) Console.WriteLine(FormattableString.Invariant($"{o.name} at ({Math.Round(p.x, 1) + 0:0.0}, {Math.Round(p.y, 1) + 0:0.0})"));
        }
        Console.WriteLine();
    }

    /// <summary>
    /// The list is cleared first, so calling this again, as each test does, leaves exactly two
    /// scenes: Home at index 0 and SampleScene at index 1.
    /// </summary>
    public static void RegisterScenes()
    {
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(("Home", () => { }));
        SceneManager.scenes.Add(("SampleScene", BuildSampleScene));
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    /// <summary>
    /// Templates are made inactive, so the frame loop neither runs their scripts nor collides them.
    /// A radius of 0 means the template gets no collider.
    /// </summary>
    static GameObject Prefab(string name, string tag, float radius)
    {
        var prefab = new GameObject(name) { tag = tag };
        prefab.SetActive(false);
        if (radius > 0f) prefab.AddComponent<CircleCollider2D>().radius = radius;
        return prefab;
    }

    static void BuildSampleScene()
    {
        var manager = new GameObject("GameManeger").AddComponent<GameManager>();
        manager.ScoreText = Label("ScoreText");
        manager.HighScoreText = Label("HighScoreText");

        var shipObject = new GameObject("Ship") { tag = "Player" };
        shipObject.transform.position = new Vector3(-8f, 0f, 0f);
        shipObject.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        shipObject.AddComponent<CircleCollider2D>().radius = 0.5f;
        var ship = shipObject.AddComponent<ShipMovement>();
        (ship.velocity, ship.rb2D, ship.DeathScreen, ship.RubyText) = (3f, shipObject.AddComponent<Rigidbody2D>(), new GameObject("DeathScreen"), Label("RubyText"));
        ship.DeathScreen.SetActive(false);

        new GameObject("Background").AddComponent<BackgroundMovementAna>().speed = 0.5f;
        var backgrounds = new GameObject("SpawnerBackground").AddComponent<SpawnerBackground>();
        (backgrounds.ShipScript, backgrounds.height, backgrounds.time, backgrounds.distance) = (ship, 0.5f, 20f, 20f);
        backgrounds.Background = Prefab("Background", "Untagged", 0f);
        backgrounds.Background.AddComponent<BackgroundMovement>().speed = 0.5f;

        var meteors = new GameObject("SpawnerOrta").AddComponent<SpawnerOrta>();
        (meteors.ShipScript, meteors.height, meteors.time) = (ship, 4f, 2.5f);
        meteors.MeteorOrta = Prefab("MeteorOrta", "DeathArea", 0.8f);
        meteors.MeteorOrta.AddComponent<MeteorMovement>().speed = 4f;

        var objects = new GameObject("SpawnerObje").AddComponent<SpawnerObje>();
        (objects.ShipScript, objects.height, objects.time) = (ship, 4f, 5f);
        // Odd n gives a ruby. n with remainder 2 mod 4 gives a big meteor, and multiples of 4 get
        // ObjeMovement. For example, n=6 gives a big meteor and n=8 gives ObjeMovement.
        // Even-numbered ones are tagged DeathArea.
        for (int n = 1; n <= 20; n++)
        {
            var obje = Prefab("Obje" + n, n % 2 == 1 ? "Untagged" : "DeathArea", 0.7f);
            if (n % 2 == 1)
            {
                obje.AddComponent<RubyMovement>().speed = 2f;
                obje.AddComponent<Ruby>();
            }
            else if (n % 4 == 2) obje.AddComponent<MeteorMovementBig>().speed = 3f;
            else obje.AddComponent<ObjeMovement>().speed = 1.5f;
            // Fills the public fields Obje1 to Obje20 by name. If a field were missing, GetField
            // would return null and SetValue would throw.
            typeof(SpawnerObje).GetField("Obje" + n).SetValue(objects, obje);
        }
    }
}
