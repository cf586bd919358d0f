using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// What a level would hold, built as the Unity editor and player would build it.
public static class Host {

    // Loads the scene; the step clears the last one.
    public static void NewScene(string name) {
        SceneManager.LoadScene(name);
        Engine.Step();
    }

    public static void Steps(int count) {
        for (int i = 0; i < count; i++) Engine.Step();
    }

    public static GameObject Make(string tag, Vector3 position = default, Transform parent = null) {
        var go = new GameObject(tag) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    // A parent that is kept inactive, so that the templates under it stay idle.
    public static Transform Templates() {
        GameObject templates = Make("Templates");
        templates.SetActive(false);
        return templates.transform;
    }

    // Something tagged so that enters at the target's place, one frame at a time, and is gone again.
    public static void Hit(GameObject target, string tag, int times = 1) {
        for (int i = 0; i < times; i++) {
            GameObject bullet = Make(tag, target.transform.position);
            bullet.AddComponent<Collider>().radius = 0.1f;
            Engine.Step();
            Object.Destroy(bullet);
        }
    }

    // A ship carrying AI, with a MasterWaypoint at (0, 50, 0) whose three children are waypoints round (0, 0, 0).
    public static AI WaypointShip() {
        GameObject master = Make("MasterWaypoint", new Vector3(0f, 50f, 0f));
        Make("Waypoint", new Vector3(10f, -50f, 0f), master.transform);
        Make("Waypoint", new Vector3(-10f, -50f, 0f), master.transform);
        Make("Waypoint", new Vector3(0f, -50f, 10f), master.transform);
        AI ai = Make("Enemy").AddComponent<AI>();
        ai.MasterWaypoint = master;
        ai.MoveSpeed = 10;
        return ai;
    }

    // A Player, and a fighter with a shot template, a shotSpawn child and badShip its own object.
    public static AIsfire Fighter(string tag, Vector3 position) {
        Make("Player");
        GameObject shot = Make("EnemyBullet", default, Templates());
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<Collider>();
        GameObject fighter = Make(tag, position);
        fighter.AddComponent<Rigidbody>();
        fighter.AddComponent<Collider>();
        AIsfire ai = fighter.AddComponent<AIsfire>();
        ai.shot = shot;
        ai.shotSpawn = Make("ShotSpawn", new Vector3(0f, 0f, 1f), fighter.transform);
        ai.badShip = fighter;
        ai.fireRate = 0.5f;
        return ai;
    }

    // Four generators tagged Gen1 to Gen4, each carrying the script with all eight references set,
    // and their power plants Genp1 to Genp4: the eight, in that order.
    public static GameObject[] Generators() {
        GameObject[] gens = Enumerable.Range(1, 4).Select(i => Make("Gen" + i, new Vector3(20f * i, 0f, 0f))).ToArray();
        GameObject[] plants = Enumerable.Range(1, 4).Select(i => Make("Genp" + i, new Vector3(20f * i, 0f, 10f))).ToArray();
        foreach (GameObject gen in gens) {
            gen.AddComponent<Collider>();
            GeneratorCtrl ctrl = gen.AddComponent<GeneratorCtrl>();
            ctrl.Gen1 = gens[0]; ctrl.Gen2 = gens[1]; ctrl.Gen3 = gens[2]; ctrl.Gen4 = gens[3];
            ctrl.Genp1 = plants[0]; ctrl.Genp2 = plants[1]; ctrl.Genp3 = plants[2]; ctrl.Genp4 = plants[3];
            ctrl.Victory = "Victory";
        }
        return gens.Concat(plants).ToArray();
    }

    // An asteroid with its burst points 3 away, each facing out; its own origin field points at itself.
    public static AsteroidControl Asteroid(string tag, int bursts, Vector3 position, Transform parent, GameObject next) {
        GameObject go = Make(tag, position, parent);
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        var asteroid = go.AddComponent<AsteroidControl>();
        var points = new Transform[bursts];
        for (int i = 0; i < bursts; i++) {
            points[i] = Make("Burst", default, go.transform).transform;
            points[i].localRotation = Quaternion.Euler(0f, 360f * i / bursts, 0f);
            points[i].localPosition = points[i].localRotation * new Vector3(0f, 0f, 3f);
        }
        switch (tag) {
            case "LargeAsteroid":
                asteroid.LBurst = points[0]; asteroid.LBurst1 = points[1]; asteroid.LBurst2 = points[2]; asteroid.LBurst3 = points[3];
                asteroid.LargeOrigin = go; asteroid.MediumOrigin = next;
                break;
            case "MediumAsteroid":
                asteroid.MBurst = points[0]; asteroid.MBurst1 = points[1]; asteroid.MBurst2 = points[2];
                asteroid.MediumOrigin = go; asteroid.SmallOrigin = next;
                break;
            case "SmallAsteroid":
                asteroid.SBurst = points[0]; asteroid.SBurst1 = points[1];
                asteroid.SmallOrigin = go; asteroid.RockOrigin = next;
                break;
            default:
                asteroid.RockOrigin = go;
                break;
        }
        return asteroid;
    }

    // A large asteroid at the given place, with medium, small and rock templates.
    public static AsteroidControl AsteroidField(Vector3 position) {
        Transform templates = Templates();
        AsteroidControl rock = Asteroid("RockAsteroid", 0, default, templates, null);
        AsteroidControl small = Asteroid("SmallAsteroid", 2, default, templates, rock.gameObject);
        AsteroidControl medium = Asteroid("MediumAsteroid", 3, default, templates, small.gameObject);
        return Asteroid("LargeAsteroid", 4, position, null, medium.gameObject);
    }
}
