/*
 * Checks the game's behaviour through the stub engine. Each test reloads SampleScene, drives time
 * with Game.Run or Engine.Frame, and then reads the text labels, positions, static Time,
 * PlayerPrefs and AudioListener state, and the list of live objects. PlayerPrefs and
 * Time.timeScale are static and outlive a scene load, so the constructor resets them before every
 * test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    readonly GameManager manager;
    readonly ShipMovement ship;
    readonly SpawnerOrta meteors;
    readonly SpawnerBackground backgrounds;
    readonly SpawnerObje objects;

    /// <summary>
    /// Scene loading clears the engine's objects, routines and contacts, but not the saved high
    /// score or the time scale. Those two are reset here so one test's death or saved score cannot
    /// leak into the next.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.SetInt("HighScore", 0);
        Time.timeScale = 1f;
        Game.RegisterScenes();
        SceneManager.LoadScene("SampleScene");
        manager = GameObject.Find("GameManeger").GetComponent<GameManager>();
        ship = GameObject.Find("Ship").GetComponent<ShipMovement>();
        meteors = GameObject.Find("SpawnerOrta").GetComponent<SpawnerOrta>();
        backgrounds = GameObject.Find("SpawnerBackground").GetComponent<SpawnerBackground>();
        objects = GameObject.Find("SpawnerObje").GetComponent<SpawnerObje>();
    }

    /// <summary>
    /// Moves the ship 100 units up, far from where clones appear near the horizontal line, so no
    /// contact can kill it or count a ruby.
    /// </summary>
    void OutOfReach() => ship.transform.position = new Vector3(-8f, 100f, 0f);

    /// <summary>
    /// Returns the first of Obje1 (a ruby), Obje2 (a big meteor) and Obje4 (ObjeMovement) that
    /// carries a component of type T.
    /// </summary>
    GameObject Obje<T>() => new[] { objects.Obje1, objects.Obje2, objects.Obje4 }.First(o => o.GetComponent<T>() != null);

    /// <summary>
    /// Matches by name prefix, so "Obje" matches any object clone, while "Obje1" would also match
    /// Obje10 to Obje19.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.objects.Where(o => o.name.StartsWith(name) && o.name.EndsWith("(Clone)")).ToArray();

    static void AssertSpawned(GameObject clone, float x, float height)
    {
        Assert.Equal(x, clone.transform.position.x);
        Assert.InRange(clone.transform.position.y, -height, height);
    }

    /// <summary>
    /// Drops a DeathArea meteor clone on top of the ship and runs one 0.02 s frame, so the contact
    /// check raises the collision calls.
    /// </summary>
    void Kill()
    {
        Object.Instantiate(meteors.MeteorOrta, ship.transform.position, Quaternion.identity);
        Game.Run(0f, 0.02f);
    }

    [Fact]
    public void ScoreCountsNineTenthsASecondOfGameTime()
    {
        // Ten seconds of game time, in 500 frames, must show a score of 9.
        OutOfReach();
        Game.Run(0f, 10f);
        Assert.Equal("9", manager.ScoreText.text);
    }

    [Fact]
    public void HigherSavedHighScoreIsKeptAndAPassedOneIsSaved()
    {
        PlayerPrefs.SetInt("HighScore", 50);
        OutOfReach();
        Game.Run(0f, 2f);
        Assert.Equal("50", manager.HighScoreText.text);
        // Setting the score above the saved 50 has to both update the label and overwrite the
        // saved value within two frames.
        manager.score = 60.2f;
        Game.Run(0f, 0.04f);
        Assert.Equal("60", manager.HighScoreText.text);
        Assert.Equal(60, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void VerticalAxisMovesTheShipAtItsVelocity()
    {
        OutOfReach();
        // An axis of 1 for 1 s raises the ship by its velocity of 3, to 103. An axis of -1 for 2 s
        // brings it down to 97, and an axis of 0 holds it there.
        Game.Run(1f, 1f);
        Assert.Equal(100f + ship.velocity, ship.transform.position.y, 0.01f);
        Game.Run(-1f, 2f);
        Assert.Equal(100f - ship.velocity, ship.transform.position.y, 0.01f);
        Game.Run(0f, 1f);
        Assert.Equal(100f - ship.velocity, ship.transform.position.y, 0.01f);
    }

    [Fact]
    public void TouchingARubyCountsItHidesItAndDoesNotKill()
    {
        // The first frame runs Start on every scene script before the ruby clone appears.
        Game.Run(0f, 0.02f);
        var ruby = Object.Instantiate(Obje<Ruby>(), ship.transform.position, Quaternion.identity);
        Game.Run(0f, 0.04f);
        Assert.Equal(1, ship.RubyScore);
        Assert.Equal("1", ship.RubyText.text);
        Assert.False(ruby.activeSelf);
        Assert.False(ship.isDead);
    }

    [Fact]
    public void TouchingADeathAreaKillsTheShipAndStopsTime()
    {
        Game.Run(0f, 1f);
        Kill();
        Assert.True(ship.isDead);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ship.DeathScreen.activeSelf);
        Assert.True(AudioListener.pause);
        var score = manager.score;
        // With the time scale at 0, each frame's deltaTime is 0, so a further second leaves the
        // score unchanged.
        Game.Run(0f, 1f);
        Assert.Equal(score, manager.score);
    }

    [Fact]
    public void RestartStartsSampleSceneAgainWithTheHighScoreKept()
    {
        Game.Run(0f, 0.02f);
        manager.score = 30f;
        Game.Run(0f, 0.02f);
        Kill();
        manager.RestartGame();
        // The old manager was cleared with the scene, so the new one has to be found again.
        var restarted = GameObject.Find("GameManeger").GetComponent<GameManager>();
        Game.Run(0f, 0.02f);
        Assert.Equal("0", restarted.ScoreText.text);
        // The 30 reached before death survives the reload, because PlayerPrefs is not cleared by
        // scene loading.
        Assert.Equal("30", restarted.HighScoreText.text);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void HomeLoadsTheBuildsFirstScene()
    {
        manager.HomeScene();
        Assert.Equal("Home", SceneManager.loaded);
        Assert.Empty(Engine.objects);
    }

    [Fact]
    public void SpawnersPutACloneInEachTimeWhileTheShipLives()
    {
        OutOfReach();
        Game.Run(0f, 0.02f);
        AssertSpawned(Clones("MeteorOrta").Single(), 13f, meteors.height);
        AssertSpawned(Clones("Background").Single(), backgrounds.distance, backgrounds.height);
        // Starting the coroutine runs it up to its first yield right away, so the Obje10 clone
        // exists before any frame runs.
        objects.StartCoroutine(objects.SpawnObject(1f));
        AssertSpawned(Clones("Obje10").Single(), 13f, objects.height);
        Game.Run(0f, 7.6f);
        Assert.Equal(4, Clones("MeteorOrta").Length);
        Assert.Equal(8, Clones("Obje10").Length);
        Game.Run(0f, 13f);
        Assert.Equal(2, Clones("Background").Length);
        // After death, 20 more seconds must leave no meteor or Obje10 clones, while the two
        // background clones remain.
        ship.isDead = true;
        Game.Run(0f, 20f);
        Assert.Empty(Clones("MeteorOrta"));
        Assert.Empty(Clones("Obje10"));
        Assert.Equal(2, Clones("Background").Length);
    }

    [Fact]
    public void EachMultipleOfTwentyInTheScoreSpawnsOneObject()
    {
        OutOfReach();
        Game.Run(0f, 0.02f);
        manager.score = 19.6f;
        Game.Run(0f, 0.02f);
        AssertSpawned(Clones("Obje").Single(), 13f, objects.height);
        Game.Run(0f, 0.8f);
        manager.score = 39.6f;
        Game.Run(0f, 0.8f);
        Assert.Equal(2, Clones("Obje").Length);
    }

    [Fact]
    public void MovingObjectsGoLeftAtTheirSpeedAndLeaveAfterTheirLifetime()
    {
        OutOfReach();
        var moving = new[] { (backgrounds.Background, 85f), (GameObject.Find("Background"), 45f), (meteors.MeteorOrta, 9f),
            (Obje<MeteorMovementBig>(), 14f), (Obje<ObjeMovement>(), 50f), (Obje<RubyMovement>(), 40f) }
            .Select(m => (clone: Object.Instantiate(m.Item1, new Vector3(0f, 50f, 0f), Quaternion.Euler(0f, 0f, 270f)), life: m.Item2)).ToArray();
        Game.Run(0f, 1f);
        foreach (var (clone, _) in moving)
        {
            var script = clone.GetComponent<MonoBehaviour>();
            Assert.Equal(-(float)script.GetType().GetField("speed").GetValue(script), clone.transform.position.x, 0.01f);
        }
        // moving[4] is the ObjeMovement clone.
        Assert.InRange(moving[4].clone.transform.rotation.eulerAngles.z, 0f, 180f);
        // Steps of 0.5 s are exact in binary, so elapsed equals life ± 0.5 exactly. For example,
        // the meteor, with a lifetime of 9, must still exist at 8.5 and be gone at 9.5.
        for (float elapsed = 1.5f; elapsed <= 86f; elapsed += 0.5f)
        {
            Engine.Frame(0.5f);
            foreach (var (clone, life) in moving)
            {
                if (elapsed == life - 0.5f) Assert.Contains(clone, Engine.objects);
                if (elapsed == life + 0.5f) Assert.DoesNotContain(clone, Engine.objects);
            }
        }
    }
}
