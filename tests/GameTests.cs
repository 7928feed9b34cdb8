using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game played on the example's scenes and the stand-in's frame loop.</summary>
public class GameTests {
    static Transform Find(string name) { return GameObject.Find(name).transform; }
    /// <summary>
    /// Enumerates the direct children through Transform and copies them to an array, so later
    /// destruction cannot change the list being checked.
    /// </summary>
    static Transform[] Children(string parent) { return Find(parent).Cast<Transform>().ToArray(); }
    static roll Planet => Find("planet").GetComponent<roll>();
    static chickManager.stateType State(Transform hen) { return hen.GetComponent<chickManager>().state; }

    /// <summary>Starts a level; a still planet keeps the contact point where it is.</summary>
    static void Start(int level, bool still = true) {
        GameManager.Level = level;
        // Static, so a test that ends on a turn zone would leave it on for the next.
        GameManager.IsRotateAvailable = false;
        // Every level plays in the planet2 scene, so Level must be set before the scene is built.
        Program.Start("planet2");
        Program.Do("run 1");
        // Speed is zeroed only after the first frame, so whatever the scene sets during that frame
        // is replaced.
        if (still) Planet.speed = 0;
    }

    /// <summary>Moves a thing away from the contact point, then onto it.</summary>
    static void Bump(Transform thing) {
        // Each position gets its own frame, so the contact point sees the thing leave and then
        // arrive as a new contact instead of staying in contact.
        thing.position = new Vector3(0, -20, 0);
        Program.Do("run 1");
        thing.position = Find("contactPoint").position;
        Program.Do("run 1");
    }

    [Fact]
    public void LevelSelectLoadsUnlockedLevelsAndGoesHome() {
        var output = new StringWriter();
        // Debug.Log writes to the console, so capturing it lets the test see the logged
        // interstitial message.
        Console.SetOut(output);
        PlayerPrefs.SetInt("levelCompleted", 1);
        Program.Start("levelSelect");
        Program.Do("run 1");
        Assert.Contains("interstitial", output.ToString());
        Assert.True(Find("levelSelect").GetComponent<levelSelectUI>().MusicMixer.GetFloat("MusicPitch", out float pitch) && pitch == 1);
        Program.Do("click 640 600");
        Program.Do("click 400 200");
        Assert.Equal("levelSelect", Host.scene);
        Program.Do("click 250 200");
        Assert.Equal(2, GameManager.Level);
        Assert.Equal("planet2", Host.scene);
        Program.Start("levelSelect");
        Program.Do("click 1200 50");
        Assert.Equal("accueil", Host.scene);
        Program.Start("levelSelect");
        Program.Do("escape");
        Assert.Equal("accueil", Host.scene);
    }

    [Fact]
    public void LevelFilesPlaceHensAndTrapsOnTheGridAndWipeLevelRemovesThem() {
        // Per the assertions below, the p1 cell yields a plain group-1 hen, c2 a clever group-2
        // hen and T the only trap, found at grid points [1,1], [2,1] and [3,1] in that order.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "levels", "level99.txt"), "1.5\n0.1\n16\n0\n-\n\n.,p1,X,,c2,T\n");
        // A device whose culture writes decimals with a comma, and groups thousands with a point.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        // With this culture a culture-dependent parse would take the point in "1.5" as a group
        // separator, so getting 1.5 back shows level parsing ignores the device culture.
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        Start(1);
        // A squared length near 25 means the grid's corner point lies about 5 units from the
        // planet's centre.
        Assert.InRange(levelManager.coordVectors[0, 0].sqrMagnitude, 24.5f, 25.5f);
        levelManager.wipeLevel();
        // A frame runs between wipeLevel and each emptiness check, so the check sees the state
        // after that frame ends.
        Program.Do("run 1");
        Assert.Empty(Children("ennemis"));
        levelManager.loadLevel(99);
        Assert.Equal(1.5f, levelManager.levelSpeed);
        Assert.Equal(8, levelManager.levelRotationSpeed);
        var hens = Children("ennemis");
        Assert.Equal(new[] { 1, 2 }, hens.Select(h => h.GetComponent<chickManager>().group));
        Assert.Equal(new[] { false, true }, hens.Select(h => h.GetComponent<chickManager>().clever));
        var trap = Assert.Single(Children("Traps"));
        var placed = new[] { hens[0], hens[1], trap };
        for (int x = 0; x < 3; x++) Assert.True((placed[x].position - levelManager.coordVectors[x + 1, 1]).sqrMagnitude < 1e-6);
        // The hens' container hangs under the planet, so they turn and roll with it.
        Assert.Equal(Find("planet"), Find("ennemis").parent);
        levelManager.wipeLevel();
        Program.Do("run 1");
        Assert.Empty(Children("ennemis"));
        Assert.Empty(Children("Traps"));
        // Every level file from 1 to 24 must load and hold at least one hen.
        for (int level = 1; level <= 24; level++) {
            levelManager.loadLevel(level);
            Assert.NotEmpty(Children("ennemis"));
            levelManager.wipeLevel();
            Program.Do("run 1");
        }
        // Culture is process-wide, so it is put back before the next test runs.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void ThePlanetRollsAndTurnsOnlyAtTurnZones() {
        Start(1, still: false);
        // Ten frames of 0.02 s leave z near 349, 11 degrees under 360, so the planet rolls about
        // 1.1 degrees a frame.
        Program.Do("run 10");
        Assert.InRange(Find("planet").eulerAngles.z, 348.9f, 349.1f);
        Program.Do("right 2");
        Program.Do("run 20");
        Assert.Equal(90, Find("planet").eulerAngles.y, 1);
        Program.Do("run 60");
        Assert.Equal(0, Find("planet").eulerAngles.y, 0);

        Start(1, still: false);
        Program.Do("click 1000 400");
        Program.Do("run 7");
        Assert.InRange(GameManager.PlanetRotatingDirection, 0.5f, 1f);
        Program.Do("run 10");
        Assert.Equal(0, GameManager.PlanetRotatingDirection);
        Program.Do("run 80");
        Assert.Equal(0, Find("planet").eulerAngles.y, 0);

        // Raising Origin to y 7 is how these tests end a run; the session test puts it back at 5
        // before retrying.
        Find("Origin").position = new Vector3(0, 7, 0);
        Program.Do("run 1");
        Assert.False(GameManager.startPlaying);

        // A turn toward 0 that comes from the 360 side ends within 0.1 degrees, as from the other side.
        Start(1);
        // From 359.95 the turn to 0 is 0.05 degrees across the wrap, inside the 0.1 tolerance, so
        // one frame ends it.
        Find("planet").eulerAngles = new Vector3(0, 359.95f, 0);
        Planet.NextRotationAngle = 0;
        Program.Do("run 1");
        Assert.False(GameManager.IsPlanetRotating);
    }

    [Fact]
    public void HensTurnAlarmedThenTheFlockToEggsThatBreak() {
        Start(1);
        var hens = Children("ennemis");
        // Touching the planet's rotateCollider child is what opens a turn zone.
        Bump(Children("planet").First(t => t.gameObject.CompareTag("rotateCollider")));
        Assert.True(GameManager.IsRotateAvailable);
        Bump(hens[0]);
        Assert.Equal(chickManager.stateType.alert, State(hens[0]));
        Assert.Equal(10, GameManager.score);
        Assert.True(GameManager.IsRotateAvailable);
        Bump(hens[1]);
        Bump(hens[2]);
        Assert.All(hens, h => Assert.Equal(chickManager.stateType.egg, State(h)));
        Assert.All(hens, h => Assert.True(h.Find("egg").gameObject.activeSelf));
        // Three alarms give 10 each, the first egg flock adds 50 and the perfect bonus 100, 180 in
        // all.
        Assert.Equal(30 + 50 + 100, GameManager.score);
        Bump(hens[0]);
        // Bumping an egg adds 20, 180 to 200, and removes that hen, leaving two.
        Assert.Equal(200, GameManager.score);
        Assert.Equal(2, Children("ennemis").Length);
    }

    [Fact]
    public void AlarmedAndCleverHensTrapsAndWallsEndTheRunWhileJumpingOnlyWalls() {
        // The hazards are a hen alarmed by a first bump, a clever hen, the first trap and a new
        // wall; jumping clears the first three but not the wall.
        Func<Transform>[] hazards = {
            () => { var hen = Children("ennemis")[3]; Bump(hen); return hen; },
            () => Children("ennemis").First(h => h.GetComponent<chickManager>().clever),
            () => Children("Traps")[0],
            () => { var wall = new GameObject("wall") { tag = "wall" }; wall.AddComponent<SphereCollider>(); return wall.transform; },
        };
        for (int i = 0; i < hazards.Length; i++)
            foreach (bool jumping in new[] { false, true }) {
                Start(24);
                var hazard = hazards[i]();
                GameManager.playerJumping = jumping;
                Bump(hazard);
                GameManager.playerJumping = false;
                Assert.Equal(jumping && i < 3, GameManager.startPlaying);
            }
    }

    [Fact]
    public void ASessionGrowsSpeedsRetriesInPlaceAndSavesACompletedLevel() {
        Start(2, still: false);
        Program.Do("run 50");
        // Fifty frames are one second, after which the speed must have grown by exactly one
        // increase.
        Assert.Equal(levelManager.levelSpeed + levelManager.levelIncreaseSpeed, Planet.speed, 4);
        Planet.speed = 0;
        Bump(Children("ennemis")[0]);
        Find("Origin").position = new Vector3(0, 7, 0);
        Program.Do("run 1");
        Assert.False(GameManager.startPlaying);
        Find("Origin").position = new Vector3(0, 5, 0);
        // The retry click restarts in place: score and group scores back to zero, heading back to
        // 90 and all six hens back.
        Program.Do("click 640 380");
        Assert.True(GameManager.startPlaying);
        Assert.Equal(0, GameManager.score);
        Assert.All(GameManager.chickenGroupScore, n => Assert.Equal(0, n));
        Assert.Equal(90, Find("planet").eulerAngles.y, 1);
        Assert.Equal(6, Children("ennemis").Length);

        PlayerPrefs.SetInt("levelCompleted", 0);
        Start(1, still: false);
        // Five hundred frames, ten seconds, are enough to finish level 1, which saves
        // levelCompleted as 1 and returns to accueil.
        Program.Do("run 500");
        Assert.Equal("accueil", Host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("levelCompleted"));
    }

    [Fact]
    public void TheRadarPointsAtTheNearestHenAndHidesWhenItIsCloseOrNoneIsLeft() {
        Start(1);
        var radar = Find("radar");
        var hen = Children("ennemis")[0];
        Program.Do("run 1");
        Assert.True(radar.GetComponent<MeshRenderer>().enabled);
        // The radar's local forward axis, turned by its rotation, must point within 0.1 degrees of
        // the hen.
        Assert.True(Vector3.Angle(radar.rotation * new Vector3(0, 0, 1), hen.position - radar.position) < 0.1f);
        hen.position = radar.position + new Vector3(0, 0, 0.5f);
        Program.Do("run 1");
        Assert.False(radar.GetComponent<MeshRenderer>().enabled);
        hen.position = Vector3.zero;
        Program.Do("run 1");
        Assert.True(radar.GetComponent<MeshRenderer>().enabled);
        levelManager.wipeLevel();
        // Two frames are run so the wiped hens are gone before the radar hides.
        Program.Do("run 2");
        Assert.False(radar.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void HeadingFollowersFollowThePlanetsHeading() {
        Start(1);
        // Player and sky start on the planet's heading of 90; the sky then follows a heading
        // changed to 180.
        Assert.Equal(90, Find("player").eulerAngles.y, 2);
        Assert.Equal(90, Find("sky").eulerAngles.y, 2);
        Program.Do("run 1");
        Assert.Equal(90, Find("sky").eulerAngles.y, 2);
        Find("planet").eulerAngles = new Vector3(0, 180, 0);
        Program.Do("run 1");
        Assert.Equal(180, Find("sky").eulerAngles.y, 2);
    }

    [Fact]
    public void AlignOnPlanetSnapsItsChildrenOntoTheMeshVertices() {
        Start(1);
        var planet = Find("planet");
        foreach (var tree in Children("decorations"))
            Assert.Contains(planet.GetComponent<MeshFilter>().mesh.vertices, v => (planet.TransformPoint(v) - tree.position).sqrMagnitude < 1e-6);
    }

    [Fact]
    public void UnactiveObjectHidesTheChildrenOutsideItsBounds() {
        Start(1);
        var hens = Children("ennemis");
        // Only the moved hen falls outside the bounds, so only its renderer turns off.
        hens[0].position = new Vector3(0, -5, 1);
        Program.Do("run 1");
        Assert.Equal(new[] { false, true, true }, hens.Select(h => h.Find("poule").GetComponent<SkinnedMeshRenderer>().enabled));
    }

    [Fact]
    public void FpsCounterShowsTheRateOrPause() {
        Start(1);
        Program.Do("run 10");
        // The rate 50 is one over the fixed 0.02 s frame time, followed by the screen size.
        Assert.Contains(Host.drawn, d => d.text == "FPS :50/1280 x 720");
        Time.timeScale = 0;
        Program.Do("run 30");
        // The time scale is restored before asserting, so a failure cannot leave the game paused
        // for other tests.
        Time.timeScale = 1;
        Assert.Contains(Host.drawn, d => d.text == "Pause/1280 x 720");
    }

    [Fact]
    public void ShareTextStartsATextSendIntent() {
        ShareApp.shareText("subject", "body");
        // GetStatic hands out one object per class and field, so this is the activity the share
        // call used.
        var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        var (method, args) = activity.calls.Last();
        Assert.Equal("startActivity", method);
        var intent = (AndroidJavaObject)args[0];
        Assert.Equal("android.content.Intent", intent.className);
        // A static string field reads as class name and field name joined by a dot, which is why
        // the action and extras appear that way.
        Assert.Equal(new[] { "setAction android.content.Intent.ACTION_SEND", "setType text/plain",
            "putExtra android.content.Intent.EXTRA_SUBJECT subject", "putExtra android.content.Intent.EXTRA_TEXT body" },
            intent.calls.Select(c => c.method + " " + string.Join(" ", c.args)));
    }

    [Fact]
    public void AFlockWithACleverHenGetsTheGreatBonusRatherThanThePerfectOne() {
        Start(4);
        var flock = Children("ennemis").Where(h => h.GetComponent<chickManager>().group == 2).ToArray();
        foreach (var hen in flock.Where(h => !h.GetComponent<chickManager>().clever)) Bump(hen);
        Assert.All(flock, h => Assert.Equal(chickManager.stateType.egg, State(h)));
        // Three plain hens are bumped for 10 each; with a clever hen in the flock the bonus is 50
        // plus 50, not 50 plus 100.
        Assert.Equal(3 * 10 + 50 + 50, GameManager.score);
    }
}
