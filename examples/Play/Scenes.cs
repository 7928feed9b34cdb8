// The game's scenes, built from the real components on the engine's stand-in: the engine's part, which
// a Unity project keeps in its scene files. The planet's mesh and the sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public static class Scenes {
    /// <summary>
    /// Program.Start hooks this to Host.SceneLoaded, so Host.Load calls it with each scene's name
    /// once the old objects are gone. Any other name, such as the "accueil" that GameManager loads,
    /// only prints the closing message, and Program's loop stops once Host.scene reads "accueil".
    /// </summary>
    public static void Build(string scene) {
        if (scene == "levelSelect") LevelSelect();
        else if (scene == "planet2") Planet2();
        else Console.WriteLine(scene + ": this scene has no script in this project; the game ends here, with levels 1 to " + PlayerPrefs.GetInt("levelCompleted") + " completed.");
    }

    static void LevelSelect() {
        // Each object joins Host.objects as it is made and starts active, so AddComponent sends
        // Awake at once, before the fields below are set. Start only runs on the first frame of
        // Host.Run, by which time all of them are in place.
        var menu = Make("levelSelect");
        menu.AddComponent<AdsManager>();
        Sounds(menu, "Select");
        var ui = menu.AddComponent<levelSelectUI>();
        ui.UISkin = Skin("button-quit", "button-center", "shadow", "miniMessageShadow", "miniMessage", "checkUnLock", "checklock");
        ui.MusicMixer = new AudioMixer();
    }

    static void Planet2() {
        // The templates that levelManager clones, away from the planet.
        var poule = Make("poule", null, "chicken");
        poule.AddComponent<chickManager>();
        poule.AddComponent<Animator>();
        poule.AddComponent<SphereCollider>().radius = 0.2f;
        Make("ParticleSystem", poule.transform).AddComponent<ParticleSystem>();
        Make("poule", poule.transform).AddComponent<SkinnedMeshRenderer>();
        var egg = Make("egg", poule.transform);
        egg.AddComponent<Animation>();
        // While inactive, the egg and everything below it are skipped by the frame loop's messages
        // and trigger checks, and by GameObject.Find, until something activates it.
        egg.SetActive(false);
        poule.transform.position = new Vector3(0, -50, 0);

        var trap = Make("trap", null, "trap");
        trap.AddComponent<trapManager>();
        trap.AddComponent<Animation>();
        trap.AddComponent<SphereCollider>().radius = 0.2f;
        trap.transform.position = new Vector3(0, -50, 0);

        // The planet, centred on the world's origin, starts at a heading of 90 degrees.
        var planet = Make("planet");
        // 64 longitudes and 33 rings of latitude give 2112 vertices at radius 5, the height at
        // which Origin stands.
        planet.AddComponent<MeshFilter>().mesh = Sphere(5, 64, 32);
        planet.AddComponent<Rigidbody>();
        var ennemis = Make("ennemis", planet.transform);
        var traps = Make("Traps", planet.transform);
        var decorations = Make("decorations", planet.transform);
        foreach (var at in new[] { new Vector3(3, 4, 1), new Vector3(-4, 2, 2), new Vector3(1, -3, 4) })
            Make("tree", decorations.transform).transform.position = at;
        decorations.AddComponent<alignOnPlanet>();
        // Children keep their pose local to the planet, so turning it here also carries the trees,
        // already placed in world space, round the y axis.
        planet.transform.eulerAngles = new Vector3(0, 90, 0);

        // Turn zones on every cell of every eighth row of the grid.
        levelManager.coordVectors = new Vector3[30, 100];
        levelManager.loadCoord();
        // Only columns 0 to 4 of rows 8, 16 and so on up to 56 are read, all inside the 30 by 100
        // array: 35 zones.
        for (int row = 8; row < 64; row += 8)
            for (int column = 0; column < 5; column++) {
                var zone = Make("turnZone", planet.transform, "rotateCollider");
                zone.AddComponent<SphereCollider>().radius = 0.2f;
                // The position setter converts into the already turned planet's frame, so each
                // zone starts exactly at its grid point and afterwards turns with the planet.
                zone.transform.position = levelManager.coordVectors[column, row];
            }

        // The player stands at Origin, and the contact point follows it on the planet's surface.
        var origin = Make("Origin");
        origin.transform.position = new Vector3(0, 5, 0);
        var contact = Make("contactPoint");
        contact.AddComponent<Rigidbody>();
        var sphere = contact.AddComponent<SphereCollider>();
        sphere.radius = 0.1f;
        // With its Rigidbody and trigger flag, this sphere is tested against every other active
        // sphere each frame. Against the 0.2 radius of a zone, hen or trap, a pair counts as
        // touching once their centres are under 0.3 apart.
        sphere.isTrigger = true;
        contact.AddComponent<PlanetRotationAvailableTrigger>();
        var rolling = planet.AddComponent<roll>();
        rolling.Origin = origin.transform;
        rolling.rotateCollider = contact.transform;
        rolling.UISkin = Skin("invisibleButton");

        var radar = Make("radar");
        radar.transform.position = new Vector3(0, 6, 0);
        radar.AddComponent<MeshRenderer>();
        var arrow = radar.AddComponent<radarManager>();
        arrow.ChickenList = ennemis.transform;
        arrow.far = 1;

        var game = Make("GameManager");
        // GameManager.Start reads planet and radar, so both must be set here, before the first
        // frame runs.
        var manager = game.AddComponent<GameManager>();
        manager.planet = rolling;
        manager.radar = arrow;
        // AudioManager.Play plays only the clips whose name matches, and it uses the AudioManager
        // that woke last, which is this one in this scene.
        Sounds(game, "egg", "chickenAlertHurt", "chickenHurt1", "chickenHurt2", "chickenHurt3", "chickenToEgg", "trap", "Select");

        Make("fps").AddComponent<fpsCounter>();
        ennemis.AddComponent<unactiveObject>();
        traps.AddComponent<unactiveObject>();
        Make("player").AddComponent<rotateWithPlanet>();
        Make("sky").AddComponent<followPlanetRotationY>().planet = planet.transform;
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged") {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        return made;
    }

    static void Sounds(GameObject speaker, params string[] clips) {
        speaker.AddComponent<AudioSource>();
        speaker.AddComponent<AudioManager>().clips = clips.Select(c => new AudioClip { name = c }).ToArray();
    }

    static GUISkin Skin(params string[] styles) {
        return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
    }

    /// <summary>A sphere's vertices, its poles on the z axis, ring by ring of latitude.</summary>
    static Mesh Sphere(float radius, int longitudes, int latitudes) {
        var vertices = new List<Vector3>();
        for (int i = 0; i <= latitudes; i++)
            for (int j = 0; j < longitudes; j++) {
                // Latitude runs from -90 degrees at ring 0 to 90 degrees at the last ring, so each
                // pole is one point repeated once per longitude. For the planet, ring 0 is (0, 0,
                // -5) 64 times. No triangles are made.
                double lat = Math.PI * i / latitudes - Math.PI / 2, lon = 2 * Math.PI * j / longitudes;
                vertices.Add(new Vector3((float)(radius * Math.Cos(lat) * Math.Cos(lon)), (float)(radius * Math.Cos(lat) * Math.Sin(lon)), (float)(radius * Math.Sin(lat))));
            }
        return new Mesh { vertices = vertices.ToArray() };
    }
}
