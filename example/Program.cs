/*
 * Runs one demonstration per game script, in the order Main lists them, and prints what happens.
 * Title prints a heading and calls Host.NewScene, whose one frame destroys all that the previous
 * demonstration built. Each scene method then builds objects with Host's helpers, advances frames
 * with Steps, Hit or Engine.Step, and prints through Show. The engine's frame counter is never
 * reset, so Time.time keeps rising from one scene to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host;

// The host's part: for each script a fresh scene, built as a level would hold it, stepped frame by
// frame as Unity's player would, with what a player would see printed beside the scripts' own logs.
static class Program {

    static void Main() {
        WaypointScene();
        FighterScene();
        AsteroidScene();
        EscortScene();
        GeneratorScene();
        LevelScene();
        ButtonScene();
    }

    static void Show(string line) {
        System.Console.WriteLine(line);
    }

    static void Title(string scene) {
        Show("\n== " + scene);
        NewScene(scene);
    }

    static void WaypointScene() {
        Title("AI");
        AI ai = WaypointShip();
        // Under the unrotated master at (0, 50, 0), child offsets such as (10, -50, 0) land at
        // exactly these world positions.
        Show("waypoints at (10, 0, 0), (-10, 0, 0) and (0, 0, 10); the master at (0, 50, 0)");
        for (int second = 1; second <= 6; second++) {
            Steps(50);
            Show($"after {second} s the ship is at {ai.transform.position}");
        }
    }

    static void FighterScene() {
        Title("AIsfire");
        AIsfire ai = Fighter("Enemy", new Vector3(0f, 0f, 300f));
        GameObject fighter = ai.gameObject;
        ai.accuracy = 2f;
        for (int half = 1; half <= 18; half++) {
            Steps(25);
            // Only active objects are counted, so the shot template under the inactive Templates
            // parent is not; the speed is the velocity's length, measured as its distance from the
            // zero vector.
            Show($"after {half * 0.5f:F1} s: {ai.pDist:F1} from the player, {GameObject.FindGameObjectsWithTag("EnemyBullet").Length} shots fired, speed {Vector3.Distance(fighter.GetComponent<Rigidbody>().velocity, default):F1}");
        }
        Show("a player bullet reaches it");
        Hit(fighter, "PlayerBullet");
        // The bool conversion is false once the object is destroyed, so this prints False if the
        // hit destroyed the fighter.
        Show("fighter in the scene: " + (bool)fighter);
    }

    static void AsteroidScene() {
        Title("AsteroidControl");
        AsteroidControl large = AsteroidField(new Vector3(0f, 0f, 50f));
        Count("at first");
        Hit(large.gameObject, "PlayerBullet", 20);
        Count("20 bullets break the large one");
        string[] sizes = { "MediumAsteroid", "SmallAsteroid", "RockAsteroid" };
        int[] bullets = { 10, 5, 1 };
        for (int i = 0; i < sizes.Length; i++) {
            // FindWithTag takes the first active piece of that size in creation order, so the
            // inactive templates are never the target.
            Hit(GameObject.FindWithTag(sizes[i]), "PlayerBullet", bullets[i]);
            Count($"{bullets[i]} bullets break a {sizes[i]}");
        }
        GameObject player = Make("Player");
        player.AddComponent<Collider>();
        player.transform.position = GameObject.FindWithTag("MediumAsteroid").transform.position;
        // The player's collider has radius 0.5, and placed on the medium piece's centre it
        // overlaps at once, so this single frame delivers the entry.
        Engine.Step();
        Count("the player rams a medium one");
    }

    static void Count(string what) {
        string[] sizes = { "LargeAsteroid", "MediumAsteroid", "SmallAsteroid", "RockAsteroid" };
        Show(what + ": " + string.Join(", ", sizes.Select(size => $"{GameObject.FindGameObjectsWithTag(size).Length} {size}")));
    }

    static void EscortScene() {
        Title("BadMothership");
        Make("MotherShip");
        // The escort starts 1000 from the mothership at the origin, since 600 and 800 are the legs
        // of a 3-4-5 triangle.
        GameObject escort = Make("Escort", new Vector3(600f, 0f, 800f));
        escort.AddComponent<Rigidbody>();
        BadMothership ship = escort.AddComponent<BadMothership>();
        for (int half = 1; half <= 6; half++) {
            Steps(25);
            Show($"after {half * 0.5f:F1} s: {ship.pDist:F1} from the mothership, speed {ship.AISpeed}");
        }
    }

    static void GeneratorScene() {
        Title("GeneratorCtrl");
        GameObject[] all = Generators();
        for (int i = 0; i < 4; i++) {
            Hit(all[i], "PlayerBullet", 4);
            string active = string.Join(" ", all.Where(o => o && o.activeSelf).Select(o => o.name));
            Show($"4 bullets on Gen{i + 1}; active: {(active == "" ? "none" : active)}; scene {SceneManager.GetActiveScene().name}");
        }
    }

    static void LevelScene() {
        Title("ChangeLevel");
        GameObject trigger = Make("Gate");
        trigger.AddComponent<Collider>();
        trigger.AddComponent<ChangeLevel>().LevelToLoad = "Level2";
        Hit(trigger, "EnemyBullet");
        Show("an enemy bullet enters the gate; scene " + SceneManager.GetActiveScene().name);
        Hit(trigger, "Player");
        Show("the player enters the gate; scene " + SceneManager.GetActiveScene().name);
        ChangeLevel button = Make("MenuButton").AddComponent<ChangeLevel>();
        button.LevelToLoad = "Menu";
        button.changeScene();
        // A new scene becomes active only at the end of a frame, hence the Step before its name is
        // read.
        Engine.Step();
        Show("a menu button calls changeScene(); scene " + SceneManager.GetActiveScene().name);
    }

    static void ButtonScene() {
        Title("ButtonPress");
        Make("Button").AddComponent<ButtonPress>();
        for (int frame = 0; frame < 100; frame++) {
            Engine.Step();
            // Engine frames take no real time, so the 20 ms sleeps let about two seconds pass for
            // input to arrive.
            System.Threading.Thread.Sleep(20);
        }
        Show("100 frames read from Com3");
    }
}
