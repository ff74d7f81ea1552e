// The two scenes, built in code with the real scripts where Unity would load them from the project.
// The player starts at the origin facing +z; the targets stand at bearings (degrees clockwise from +z)
// that whole frames of turning reach: the tank turns 2.4 degrees a frame.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>Scene 0: the main menu with its music and sound icons.</summary>
    public static void MainMenu()
    {
        // One object shared by the music script and the menu, so both work on the same icon.
        var musicOff = new GameObject("Music Off");
        new GameObject("Music").AddComponent<BackGroundMusic>().musicOff = musicOff;
        new GameObject("Sound").AddComponent<BackgroundSound>().musicOff = new GameObject("Sound Off");
        Menu(new GameObject("Main Menu").AddComponent<MainMenuUI>(), musicOff);
    }

    static void Menu(MainMenuUI menu, GameObject musicOff)
    {
        // The names become customStyles in this order, so "default" sits at index 0 and "exit
        // prompt" at index 11.
        menu.mySkin = Skin("default", "music off", "music on", "sound on", "sound off", "play", "more apps", "help", "share", "quit", "cancel", "exit prompt");
        menu.mainMenuBG = Blank("mainMenuBG");
        menu.blackFillTexture = Blank("blackFill");
        menu.helpText = Blank("helpText");
        menu.musicOff = musicOff;
    }

    /// <summary>Scene 1: the player's tank, two waves of enemy tanks, targets, the drone and a helicopter.</summary>
    public static void GamePlay()
    {
        // The collider's centre is 1000 below the origin and its radius is 1000, so its top lies
        // at y = 0, where the tanks stand.
        Put("Terrain", new Vector3(0, -1000, 0), "Terrain", 1000);
        var explosionSound = new AudioClip("explosion", 2.5f);
        // Prefab marks the object as a template, which keeps it out of SceneObjects; live copies
        // come from Instantiate.
        var smallExplosion = Prefab("Small Explosion");
        var shell = Prefab("Shell");
        shell.AddComponent<Collider>().radius = 0.3f;
        shell.AddComponent<Rigidbody>();
        // The force is relative to the shell's own axes, so it always pushes along the way the
        // shell faces.
        shell.AddComponent<ConstantForce>().relativeForce = new Vector3(0, 0, 300);
        var impact = shell.AddComponent<CannonBulletCollision>();
        impact.ExplosionSound = explosionSound;
        impact.smallExplosion = smallExplosion.transform;
        impact.dieEffectsPrefab = Prefab("Die Effect").transform;
        impact.fireEffect = Prefab("Fire Effect").transform;
        impact.destroyMachine = Prefab("Machine Gun Wreck");
        impact.destroyedPickUP = Prefab("Oil Tanker Wreck");

        var player = Put("Player Tank", Vector3.zero, "Player", 1.5f);
        player.AddComponent<Rigidbody>();
        var turret = Child("Turret", player, new Vector3(0, 1, 0));
        // The muzzle is 2.5 ahead of the turret, which is itself 1 above the tank's origin.
        var firePoint = Child("TurretParticlePos", turret, new Vector3(0, 0, 2.5f));
        firePoint.AddComponent<AudioSource>();
        var cannon = firePoint.AddComponent<TurretPosition>();
        cannon.Shot = new AudioClip("cannon shot", 1);
        cannon.bullet = shell.transform;
        cannon.tankCannonParticle = Prefab("Muzzle Flash").transform;
        cannon.guiSkin = Skin("default", "rocket count");
        var pad = new GameObject("Move Pad").AddComponent<Joystick>();
        // In bottom-left screen space, a touch at (120, 120) gives pad position (0, 0) and one at
        // (220, 70) gives (1, -0.5); from the console that is "touch 220 650".
        pad.touchZone = new Rect(20, 20, 200, 200);
        var drive = player.AddComponent<FirstPersonControl>();
        drive.moveTouchPad = pad;
        drive.smokeL = Child("Smoke L", player, new Vector3(-1, 0, -1.5f));
        drive.smokeR = Child("Smoke R", player, new Vector3(1, 0, -1.5f));
        drive.smokeL.AddComponent<ParticleEmitter>();
        drive.smokeR.AddComponent<ParticleEmitter>();
        drive.explosion = Prefab("Tank Explosion");
        var crash = player.AddComponent<TankCollision>();
        crash.ExplosionSound = explosionSound;
        crash.smallExplosion = smallExplosion.transform;
        var health = player.AddComponent<HealthBarScript>();
        health.clockBG = Blank("healthBG", 256, 32);
        health.clockFG = Blank("healthFG", 256, 32);

        var controller = new GameObject("Game Controller");
        var game = controller.AddComponent<GameControllerScript>();
        game.guiSkin = Skin("default", "title", "restart", "resume", "main menu", "pause", "text", "text", "text");
        // The controller gets its own menu script with no music icon.
        Menu(controller.AddComponent<MainMenuUI>(), null);

        var enemyBullet = Prefab("Enemy Bullet");
        enemyBullet.AddComponent<Collider>().radius = 0.2f;
        enemyBullet.AddComponent<Rigidbody>().mass = 5;
        enemyBullet.AddComponent<EnemyBulletCollision>();
        var tankShot = new AudioClip("tank shot", 1);
        var wave1 = new GameObject("Wave 1");
        var wave2 = new GameObject("Wave 2");
        // Around(144, 45, 0) puts Enemy2 at about (26.5, 0, -36.4), 60 frames of turning from the
        // start.
        EnemyTank("Enemy1", wave1, Around(0, 45, 0), enemyBullet.rigidbody, tankShot);
        EnemyTank("Enemy2", wave1, Around(144, 45, 0), enemyBullet.rigidbody, tankShot);
        EnemyTank("Enemy3", wave2, Around(216, 45, 0), enemyBullet.rigidbody, tankShot);
        // Inactive objects get no messages, so Wave 2's tank gets no Awake, Start or Update until
        // the wave is activated.
        wave2.SetActive(false);
        var waves = new GameObject("Wave Manager").AddComponent<EnemyTankActivewaypointclear>();
        waves.tankArray = new[] { wave1, wave2 };
        // Paired with tankArray by index: entry 0 goes with Wave 1 and entry 1 with Wave 2.
        waves.tankActive = new[] { false, true };
        waves.guiSkin = Skin("default", "text", "text", "wave", "text", "text", "text", "text", "text");
        waves.SPlayerRotation = game;

        var machineGunBullet = Prefab("Machine Gun Bullet");
        machineGunBullet.AddComponent<Collider>().radius = 0.2f;
        machineGunBullet.AddComponent<Rigidbody>();
        machineGunBullet.AddComponent<EnemyBulletCollision>();
        // Bearing -36 at distance 30 gives about (-17.6, 1, 24.3).
        var machineGun = Put("Machine Gun", Around(-36, 30, 1), "MachineGun", 1);
        machineGun.AddComponent<AudioSource>();
        var gun = machineGun.AddComponent<MachineGunScript>();
        // One transform serves as both the bullet's spawn point and its spawn rotation; it sits
        // 1.5 behind the gun's origin on its local z.
        gun.bulletPosition = gun.bulletRotation = Child("Machine Gun Muzzle", machineGun, new Vector3(0, 0, -1.5f)).transform;
        gun.bullet = machineGunBullet;
        gun.speed = 2;
        gun.machineGunSound = new AudioClip("machine gun", 0.5f);
        // A radius of 0 adds no collider, so this object is found by tag and name only.
        Put("MachBox1", Around(-36, 32, 0), "MachBox1", 0);

        Put("Box", Around(36, 12, 1), "Box", 1);
        Put("Oil Tanker", Around(72, 15, 1), "PickUp", 1.5f);
        Put("Wall", Around(-72, 12, 1), "Wall", 1.5f);
        Put("Mine", Around(180, 8, 0), "Mines", 1);
        var cow = Put("Cow", Around(108, 10, 0.5f), "Cow", 1);
        cow.AddComponent<PatrolJavaScript>();
        var cowMoves = Clips(cow, "death", "walk", "pawL", "pawR", "idle1", "Take001");
        // Every clip is on layer 0, so playing "walk" stops the other five.
        cowMoves.Play("walk");
        Clips(Put("Commando", Around(-108, 10, 1), "Commando1", 0.6f), "MRG_Daying_on_back");

        var defaultCam = new GameObject("Default Camera");
        defaultCam.AddComponent<Camera>();
        defaultCam.transform.position = new Vector3(0, 5, -10);
        var droneCam = new GameObject("Drone Camera");
        droneCam.transform.position = new Vector3(0, 60, 20);
        // Euler(90, 0, 0) turns the camera's forward from +z to -y, so it looks straight down from
        // 60 up.
        droneCam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var droneMoving = new GameObject("Drone Controller").AddComponent<DroneMoveing>();
        droneMoving.gamePlayCamObj = droneCam;
        droneMoving.gamePlayCam = droneCam.AddComponent<Camera>();
        droneMoving.defaultCam = defaultCam;
        var drone = droneCam.AddComponent<Drone>();
        drone.SDroneMoving = droneMoving;
        // The gun script sits on the Drone Controller's object, not on the camera.
        drone.SGunScript = droneMoving.gameObject.AddComponent<GunScript>();
        drone.droneExplosion = Prefab("Drone Explosion");
        droneMoving.droneExplosion = drone.droneExplosion.transform;
        // Disabled until something activates it, so Drone and its Camera get no Awake or Start
        // before then.
        droneCam.SetActive(false);

        var heli = new GameObject("Helicopter").AddComponent<HeliAIReturn>();
        heli.transform.position = new Vector3(30, 40, 80);
        // A radius of 0 means the helicopter's target has no collider, only a place.
        heli.target = Put("Heli Target", new Vector3(0, 0, 50), "Untagged", 0).transform;
        heli.verticalDistance = 15;
        heli.maxMovementSpeed = 5;
    }

    /// <summary>
    /// Each enemy tank uses its name as its tag too; Put adds no collider at radius 0, so the mesh
    /// collider is its only collider.
    /// </summary>
    static void EnemyTank(string tag, GameObject wave, Vector3 at, Rigidbody bullet, AudioClip sound)
    {
        var tank = Put(tag, at, tag, 0);
        tank.AddComponent<MeshCollider>().radius = 2;
        // Parented under the wave, so activating or deactivating the wave switches the tank with
        // it.
        tank.transform.parent = wave.transform;
        tank.AddComponent<AudioSource>();
        var turret = Child("Enemy Turret", tank, new Vector3(0, 1, 0));
        turret.AddComponent<TargetEnemyTank>().speed = 2;
        var enemy = tank.AddComponent<EnemyScript>();
        enemy.navObj = tank.AddComponent<NavMeshAgent>();
        enemy.bullet = bullet;
        // Relative to the tank, the fire point is 0.5 up and 2.5 ahead, since the turret is 1 up.
        enemy.enemyTurretPosition = Child("Enemy Fire Point", turret, new Vector3(0, -0.5f, 2.5f)).transform;
        enemy.bulletSound = sound;
    }

    /// <summary>A point at a bearing and distance from the origin, at height y.</summary>
    static Vector3 Around(float bearing, float distance, float y)
    {
        // Degrees to radians; sine goes to x and cosine to z, so bearing 0 points along +z and
        // bearing 90 at distance 10 gives (10, y, 0).
        double a = bearing * Math.PI / 180;
        return new Vector3(distance * (float)Math.Sin(a), y, distance * (float)Math.Cos(a));
    }

    /// <summary>An object at a place with a tag and, for a radius above 0, a collider.</summary>
    static GameObject Put(string name, Vector3 at, string tag, float radius)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = at;
        // At 0 or below no collider is added, which leaves markers such as MachBox1 with nothing
        // to hit.
        if (radius > 0) go.AddComponent<Collider>().radius = radius;
        return go;
    }

    static GameObject Child(string name, GameObject parent, Vector3 local)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = local;
        return go;
    }

    static GameObject Prefab(string name) => Engine.Template(new GameObject(name));

    static Animation Clips(GameObject go, params string[] clips)
    {
        var animation = go.AddComponent<Animation>();
        foreach (var clip in clips) animation.AddClip(clip);
        return animation;
    }

    static GUISkin Skin(params string[] styles) =>
        new GUISkin { customStyles = Array.ConvertAll(styles, s => new GUIStyle { name = s }) };

    /// <summary>
    /// Textures are 64 by 64 unless a size is given; only the name and size are kept.
    /// </summary>
    static Texture2D Blank(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };
}
