// The example plays the engine's part for one run of the game on the stand-in engine in stubs/: it
// builds each scene as the editor would hold it, with blank placeholders where a scene has art,
// plays it as a player would and prints what the game shows. The tests build their scenes here too.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// LoadLevel builds nothing, so each part calls a builder after the scene changes. Readings are
    /// taken after Run, so the new behaviours have had Awake, Start and some Updates first.
    /// </summary>
    public static void Main()
    {
        // The build list in build order. Application.LoadLevel(int) indexes into it, and
        // levelComplete reads "asd" as level 1 and "asd N" as level N+1.
        Host.scenes.AddRange(new[] { "mainmenu", "modeselection", "levelselection", "car selection", "asd" });
        // Adds "asd 1" to "asd 7", so levels 2 to 8 have scenes.
        Host.scenes.AddRange(Enumerable.Range(1, 7).Select(n => "asd " + n));
        Host.scenes.Add("survival");

        // This only ends the empty starting scene and records the name; the objects come from
        // LevelSelection below.
        Application.LoadLevel("levelselection");
        Loaded();
        var select = LevelSelection();
        Run(0.5f);
        Say("level 2 locked: " + select.ll2.activeSelf + "; clicking level 1");
        select.level1();
        // PlayerPrefs.GetString gives an empty string for a key never set, so empty quotes mean
        // the click stored nothing.
        Say("PlayerPrefs storeScene = \"" + PlayerPrefs.GetString("storeScene") + "\"");

        // Prints Application.loadedLevelName, which is whatever scene the click above loaded, if
        // any. The garage is built into that scene either way.
        Loaded();
        var garage = CarSelection();
        Run(0.5f);
        Say("coins: " + garage.aasd.text + "; right");
        garage.Right();
        Run(0.5f);
        // GUI.boxes holds only the last frame's boxes, because Host.Frame clears it before calling
        // OnGUI.
        Say("play shown: " + garage.play.activeSelf + ", buy shown: " + garage.buy.activeSelf + ", GUI: " + string.Join(" | ", GUI.boxes) + "; left, play");
        garage.Left();
        Run(0.5f);
        garage.playButton();
        Say("PlayerPrefs carsID = " + PlayerPrefs.GetInt("carsID"));

        Loaded();
        Level();
        Run(0.5f);
        // Host.Prefab took the player car out of the scene, so a player found here is a copy that
        // entered the scene during Run.
        var player = GameObject.FindGameObjectWithTag("player");
        var enemies = GameObject.FindGameObjectsWithTag("enemy");
        Say("player spawned: " + (player != null) + ", enemies: " + enemiesCountCheck.enemycount + ", GUI: " + string.Join(" | ", GUI.boxes));
        // There is no physics, so this velocity never moves the car; it only gives the collision
        // handlers a speed to read.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
        // The loop ends only once the first enemy is switched off. Each pass delivers the hit both
        // ways and runs two frames.
        while (enemies[0].activeSelf)
        {
            Hit(player, enemies[0]);
            Say("rammed the first enemy: health " + enemies[0].GetComponent<powerScript>().health);
            Run(0.2f);
        }
        Say("it broke apart: explosion shown " + enemies[0].GetComponent<powerScript>().explosion.activeSelf + "; pushing the second over the edge");
        // Nothing detects triggers, so the edge's OnTriggerEnter is sent directly with the enemy's
        // collider.
        GameObject.Find("edge").SendMessage("OnTriggerEnter", enemies[1].GetComponent<Collider>());
        var points = Camera.main.GetComponent<pointssystem>();
        while (!points.statspanel.activeSelf) Run(0.5f);
        Say("stats: cars " + points.carPointTex.text + ", level " + points.levelcompleteText.text + ", health " + points.helathText.text + ", total " + points.totalthisLevelText.text);
        Run(0.5f);
        Say("stars: " + new[] { points.leftStar, points.MiddleStar, points.rightStar }.Count(s => s.activeSelf) + "; PlayerPrefs TotalPoints = " + PlayerPrefs.GetInt("TotalPoints") + ", level2 = " + PlayerPrefs.GetInt("level2"));

        // PlayerPrefs is a static dictionary that outlives LoadLevel, while every object of the
        // level leaves with the scene. The rebuilt selection therefore sees only what was saved.
        Application.LoadLevel("levelselection");
        Loaded();
        select = LevelSelection();
        Run(0.5f);
        Say("level 2 locked: " + select.ll2.activeSelf + ", shown: " + select.l2.GetComponent<Image>().enabled);
    }

    static void Say(string text) => Console.WriteLine("  " + text);

    static void Loaded() => Console.WriteLine("scene \"" + Application.loadedLevelName + "\"");

    /// <summary>Runs frames of a tenth of a second.</summary>
    public static void Run(float seconds)
    {
        // Frames are seconds × 10 rounded, with ties going to even: 0.5 gives 5 frames, 0.25 gives
        // 2.5, rounded to 2, and 0.04 gives none. With Time.timeScale at 0 the frames still run,
        // but game time stands still.
        for (int i = 0; i < Math.Round(seconds * 10); i++) Host.Frame(0.1f);
    }

    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        // The constructor already puts the object in the scene, so every object made here is live
        // until the scene ends or Host.Prefab removes it.
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.SetActive(active);
        return g;
    }

    /// <summary>Delivers a collision to both cars, as physics would.</summary>
    public static void Hit(GameObject a, GameObject b)
    {
        // a hears the hit first, so its handler runs before b's. Each Collision names the other
        // car.
        a.SendMessage("OnCollisionEnter", new Collision(b));
        b.SendMessage("OnCollisionEnter", new Collision(a));
    }

    public static levelselection LevelSelection()
    {
        var s = Go("levels").AddComponent<levelselection>();
        // Every public GameObject field of levelselection, ll2 and l2 among them, gets its own
        // object named after the field and carrying an Image.
        foreach (var f in typeof(levelselection).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(s, Go(f.Name).AddComponent<Image>().gameObject);
        return s;
    }

    public static carselection CarSelection()
    {
        var s = Go("garage").AddComponent<carselection>();
        s.play = Go("play").AddComponent<Button>().gameObject;
        s.buy = Go("buy").AddComponent<Button>().gameObject;
        s.aasd = Go("coins").AddComponent<Text>();
        s.ferraiBar = Go("ferrari bar");
        // Only the first car's bar starts shown; the F1 and hummer bars start inactive.
        s.F1Bar = Go("F1 bar", null, false);
        s.hummerBar = Go("hummer bar", null, false);
        return s;
    }

    /// <summary>A car with what powerScript uses; its "dead" clip ends in stoppingDeadAnim.</summary>
    public static GameObject Car(string tag)
    {
        // The tag, "player" or "enemy", is how the scripts and the tests find the car.
        var car = Go(tag + " car");
        car.tag = tag;
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        car.AddComponent<MeshRenderer>();
        // While the "dead" bool is true, Animator.Play adds each frame's deltaTime to the clip. It
        // sends stoppingDeadAnim once the total reaches 1.5 s, about fifteen frames of 0.1 s.
        car.AddComponent<Animator>().SetClip("dead", 1.5f, "stoppingDeadAnim");
        var p = car.AddComponent<powerScript>();
        p.healthDecreament = 25;
        // The body and the tires are children, so they leave the scene with the car. Each tire's
        // WHEELDESTROY points at the body.
        p.a = Go("body", car.transform);
        p.a.AddComponent<CarDestroy>();
        p.tires = Enumerable.Range(1, 4).Select(i => Go("tire " + i, car.transform)).ToArray();
        foreach (var t in p.tires) t.AddComponent<WHEELDESTROY>().a = p.a;
        p.explosion = Go("explosion", car.transform, false);
        p.smoke = Go("smoke", car.transform, false);
        p.fire = Go("fire", car.transform, false);
        // Reflection gives every public field whose name begins with "wheel" its own child with a
        // MeshRenderer, so wheel1 and wheel8 alike are filled.
        foreach (var f in typeof(powerScript).GetFields().Where(f => f.Name.StartsWith("wheel")))
            f.SetValue(p, Go(f.Name, car.transform).AddComponent<MeshRenderer>().transform);
        return car;
    }

    /// <summary>Level 1 as its scene holds it: camera, canvas, spawn point, two enemies, arena edge, counters.</summary>
    public static void Level()
    {
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        // The camera sits behind and above the arena, looking along +z. Both enemies are ahead of
        // it, at z 20 and 30, so WorldToScreenPoint gets a positive depth.
        cam.transform.position = new Vector3(0, 10, -30);
        var points = cam.AddComponent<pointssystem>();
        // Like pausething, levelFailed, levelComplete and gameover, this starts disabled.
        // Host.Frame runs Start and Update only for enabled behaviours, and the tests expect these
        // to be on once the player is born.
        points.enabled = false;
        points.ca = cam.AddComponent<Camera>();
        points.a = new Sprite();
        points.b = new Sprite();
        points.statspanel = Go("stats", null, false);
        points.statspanel.AddComponent<Image>();
        points.statspanel.AddComponent<GUIEffects>().enabled = false;
        var panel = points.statspanel.transform;
        points.leftStar = Go("left star", panel, false);
        points.MiddleStar = Go("middle star", panel, false);
        points.rightStar = Go("right star", panel, false);
        points.carPointTex = Go("car points", panel).AddComponent<Text>();
        points.levelcompleteText = Go("level points", panel).AddComponent<Text>();
        points.helathText = Go("health points", panel).AddComponent<Text>();
        points.totalthisLevelText = Go("total", panel).AddComponent<Text>();
        var pause = cam.AddComponent<pausething>();
        pause.enabled = false;
        // These rects use a 1280×800 layout. The pause button spans x 1180 to 1260 and y 20 to
        // 100, so a click at (1220, 60) hits it.
        pause.pauseButton = new Rect(1180, 20, 80, 80);
        pause.pauseMenu = new Rect(390, 200, 500, 400);
        pause.pauseHome = new Rect(440, 350, 100, 100);
        pause.Replay = new Rect(590, 350, 100, 100);
        pause.resume = new Rect(740, 350, 100, 100);
        // levelFailed and levelComplete reset their static flags in Start, which runs only when
        // each is first enabled.
        cam.AddComponent<levelFailed>().enabled = false;
        cam.AddComponent<levelComplete>().enabled = false;
        cam.AddComponent<enableCameraThings>();
        cam.AddComponent<streakcounter>();

        var canvas = Go("Canvas");
        canvas.tag = "canvaaa";
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<SSCanvasScrpt>();
        Go("BI", canvas.transform).AddComponent<Image>();
        Go("HI", canvas.transform).AddComponent<Image>();
        var image = Go("enemyImage", canvas.transform, false);
        image.tag = "enemyImage";
        image.AddComponent<Image>();
        // Setting the "goup" bool plays a one-second clip that ends by sending stopMovingUp.
        image.AddComponent<Animator>().SetClip("goup", 1f, "stopMovingUp");
        image.AddComponent<animationGoUpFalse>();
        var yoyo = Go("yoyo", canvas.transform);
        yoyo.tag = "yoyo";
        yoyo.AddComponent<Text>().text = "Destroy them all";

        // The car is built, then taken out of the scene to serve as a prefab. All three entries
        // are that one car, so a carsID of 0, 1 or 2 spawns it.
        var player = Host.Prefab(Car("player"));
        Go("spawn").AddComponent<carManager>().cars = new[] { player, player, player };

        var healthPanel = Go("health panel");
        healthPanel.AddComponent<DepthUIScript>();
        Go("name", healthPanel.transform).AddComponent<Text>();
        Go("slider", healthPanel.transform).AddComponent<Slider>();
        // The panel is built once and kept out of the scene. Each enemy's EnemyScreenUI holds this
        // same prefab.
        Host.Prefab(healthPanel);
        for (int i = 0; i < 2; i++)
        {
            var enemy = Car("enemy");
            // i = 0 gives (-10, 0, 20) and i = 1 gives (10, 0, 30), so the first enemy is the
            // nearer one to the camera.
            enemy.transform.position = new Vector3(20 * i - 10, 0, 20 + 10 * i);
            enemy.AddComponent<RCCAICarController>();
            // The tests expect both controllers on, and enabledis off, once the player is born.
            enemy.AddComponent<RCCCarControllerV2>().enabled = false;
            enemy.AddComponent<enabledis>();
            enemy.AddComponent<EnemyScreenUI>().healthPrefab = healthPanel;
        }

        var edge = Go("edge");
        // A trigger collider: what enters it is reported through OnTriggerEnter, which the host
        // sends itself.
        edge.AddComponent<BoxCollider>().isTrigger = true;
        edge.AddComponent<gameover>().enabled = false;
        edge.AddComponent<enableGameOver>();
        var counts = Go("counts");
        counts.AddComponent<enemiesCountCheck>();
        // Seeded with 2 to match the two enemies built above.
        counts.AddComponent<playerCountScript>().enemyCount = 2;
    }
}
