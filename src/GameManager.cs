using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a level of the "planet2" scene: loads it, speeds the planet up while playing, keeps the score,
/// and ends the run or the level. The static members are the state the other scripts share.
/// </summary>
public class GameManager : MonoBehaviour {

    public static bool startPlaying;
    public static bool playerJumping;
    public static bool IsRotateAvailable;
    public static bool IsPlanetRotating;
    public static float PlanetRotatingDirection;
    // Nothing else sets it, and unactiveObject only works while it is on.
    public static bool optimizeRendering = true;

    /// <summary>
    /// Hits counted for each flock, indexed by the group digit; cleared whenever a level loads.
    /// </summary>
    public static int[] chickenGroupScore = new int[10];
    public static int score;

    /// <summary>
    /// Kept in sharedVariable.level, so that it lasts across scene loads.
    /// </summary>
    public static int Level {
        get { return sharedVariable.level; }
        set { sharedVariable.level = value; }
    }

    public roll planet;
    public radarManager radar;

    private static GameManager instance;
    private static readonly Dictionary<string, int> points = new Dictionary<string, int> {
        { "poule", 10 }, { "group", 50 }, { "GroupPerfect", 100 }, { "GroupGreat", 50 }, { "egg", 20 }
    };

    private bool runOver;
    private float playTime;

    void Awake () {
        instance = this;
    }

    void Start () {
        levelManager.Init ();
        StartLevel ();
    }

    void StartLevel () {
        score = 0;
        chickenGroupScore = new int[10];
        levelManager.loadLevel (Level);
        planet.speed = levelManager.levelSpeed;
        planet.rotationSpeed = levelManager.levelRotationSpeed;
        radar.SetVisible (true);
        runOver = false;
        playTime = 0;
        startPlaying = true;
    }

    void Update () {
        if (!startPlaying) return;

        // Each second of play speeds the planet up.
        playTime += Time.deltaTime;
        if (playTime >= 1) {
            playTime -= 1;
            planet.speed += levelManager.levelIncreaseSpeed;
            planet.rotationSpeed += levelManager.levelIncreaseRotationSpeed;
        }

        // No hen or egg left: the level is completed, and the next one unlocked.
        if (levelManager.ennemis.childCount == 0) {
            if (Level > PlayerPrefs.GetInt ("levelCompleted")) PlayerPrefs.SetInt ("levelCompleted", Level);
            PlayerPrefs.Save ();
            startPlaying = false;
            AutoFade.LoadLevel ("accueil", 1, 1, Color.white);
        }
    }

    void OnGUI () {
        if (startPlaying) GUI.Label (new Rect (10, 10, 200, 30), "Score : " + score);
        if (runOver) {
            GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 60, 200, 40), "Game over - Score : " + score);
            if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2, 200, 60), "Play again")) Retry ();
        }
    }

    /// <summary>
    /// Plays the level again in place.
    /// </summary>
    void Retry () {
        levelManager.wipeLevel ();
        planet.PlanetInit ();
        StartLevel ();
    }

    public static void AddScore (string type) {
        score += points[type];
    }

    public static void getKilled () {
        startPlaying = false;
        instance.radar.SetVisible (false);
        instance.runOver = true;
    }

    public static void overLimit () {
        getKilled ();
    }
}
