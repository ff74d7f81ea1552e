/*
 * Plays the game scene through scripted input and checks the outcome on the scripts' static
 * fields, the scene objects, the GUI calls and the log. xUnit builds a new instance for every
 * Fact, so each test starts with the constructor's Host.Start(1). It then runs frames with Do
 * commands: keys held for some seconds, touches and clicks at screen points, waits and platform
 * switches. Scene, Shown, Logged and Do come from the Play base class. Most turn times and screen
 * points are tied to where objects sit in the loaded level, so moving scenery or buttons changes
 * what the tests hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play
{
    /// <summary>
    /// This runs before every test. Tests such as the restart check, which expects exactly 40
    /// rockets, rely on each run starting from the same state.
    /// </summary>
    public GamePlayTests() => Host.Start(1);

    /// <summary>
    /// The tank is looked up again on every use, so after a restart this finds the new tank. Once
    /// the tank is destroyed, Scene gives null and this throws, so tests read Player only while the
    /// tank exists.
    /// </summary>
    static Transform Player => Scene("Player Tank").transform;
    /// <summary>
    /// Instantiate names each copy after its source plus "(Clone)". Only active copies are counted,
    /// so a destroyed effect drops out; this is how the tests see the muzzle flash gone after 0.3
    /// s.
    /// </summary>
    static int Copies(string prefab) => Engine.SceneObjects().Count(g => g.name == prefab + "(Clone)" && g.activeInHierarchy);

    /// <summary>Turns with a key held for seconds (2.4 degrees a frame), then touches the fire button.</summary>
    static void FireAt(string key, float seconds)
    {
        // A null key skips the turn and fires along the starting heading. The driving test shows
        // RightArrow held 0.3 s gives 36 degrees, which is 15 frames at 2.4 degrees, so a frame
        // lasts 0.02 s.
        if (key != null) Do($"key {key} {seconds}");
        // The touch at 1180, 580 hits the fire button. The one-second wait gives the shell time to
        // fly and land before the caller asserts.
        Do("touch 1180 580", "wait 1");
    }

    [Fact]
    public void RestartFromPauseStartsTheRunClean()
    {
        // One shot down the starting heading kills Enemy1. That spends a rocket (40 to 39) and
        // earns 5 XP, so the restart below has state to reset.
        FireAt(null, 0);
        Assert.Equal(39, GameControllerScript.cannonRocket);
        Assert.Equal(5, GameControllerScript.xpPoint);
        // The click at 1160, 70 presses pause and 660, 310 presses restart in the pause menu. The
        // restart must refill rockets, zero the XP and kill counts, set time back to 1 and bring
        // Enemy1 back.
        Do("click 1160 70", "click 660 310", "wait 0.1");
        Assert.Equal(40, GameControllerScript.cannonRocket);
        Assert.Equal(0, GameControllerScript.xpPoint);
        Assert.Equal(0, GameControllerScript.tankDestroyedCount);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Scene("Enemy1"));
        // "pause" is the in-game pause button, which is not the same as the "Pause" menu title
        // checked in the next test.
        Assert.True(Shown("pause"));
    }

    [Fact]
    public void PauseFreezesTimeUntilResumeAndLeadsToTheMainMenu()
    {
        // Pausing sets timeScale to 0 and swaps the pause button for the Pause menu.
        Do("click 1160 70", "wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Pause"));
        Assert.False(Shown("pause"));
        // The click at 340, 310 resumes. Later, 980, 310 in the menu loads level 0, and timeScale
        // must be back at 1 after that load.
        Do("click 340 310", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("pause"));
        Do("click 1160 70", "click 980 310", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GameOverOverlayFreezesTheSceneAfterFiveSecondsAndRestarts()
    {
        // Reversing 0.6 s drives onto the mine from AMineEndsTheRun. The Game Over overlay then
        // shows while time still runs.
        Do("key DownArrow 0.6", "wait 1");
        Assert.True(Shown("Game Over"));
        Assert.True(Shown("restart") && Shown("main menu"));
        Assert.Equal(1f, Time.timeScale);
        // Five seconds later the overlay freezes time. The restart at 500, 310 must unfreeze it,
        // clear the destroyed flag and put a new tank at the origin.
        Do("wait 5");
        Assert.Equal(0f, Time.timeScale);
        Do("click 500 310", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Equal(Vector3.zero, Player.position);
    }

    [Fact]
    public void PreferencesDataAddsTheRunsXpToTheSavedTotal()
    {
        // The saved total is seeded with 250 so the check shows a sum: 250 plus 5 from one kill
        // gives 255, in PlayerPrefs and in xpEarn alike.
        PlayerPrefs.SetInt("XPPoint", 250);
        FireAt(null, 0);
        Scene("Game Controller").GetComponent<GameControllerScript>().GetPreferencesData();
        Assert.Equal(255, PlayerPrefs.GetInt("XPPoint"));
        Assert.Equal(255, GameControllerScript.xpEarn);
    }

    [Fact]
    public void FiringSpendsARocketForAShellAndAFlashAtTheFireRate()
    {
        // A touch held 0.1 s fires once, spending one rocket and spawning one shell and one flash
        // with the shot sound.
        Do("touch 1180 580 0.1");
        Assert.Equal(39, GameControllerScript.cannonRocket);
        Assert.Equal(1, Copies("Shell"));
        Assert.Equal(1, Copies("Muzzle Flash"));
        Assert.True(Logged("Sound cannon shot"));
        // Within 0.3 s the flash has expired, and the rocket counter text reads 39.
        Do("wait 0.3");
        Assert.Equal(0, Copies("Muzzle Flash"));
        Assert.True(Shown("39"));
        // Holding the button 4 s fires only twice more (39 to 37). Repeated fire is limited by a
        // rate, not once per frame.
        Do("touch 1180 580 4");
        Assert.Equal(37, GameControllerScript.cannonRocket);
        // On Android the X key still fires after a 2 s wait, and a later touch fires again. Each
        // shot spends one rocket.
        Do("platform Android", "wait 2", "key X");
        Assert.Equal(36, GameControllerScript.cannonRocket);
        Do("wait 2", "touch 1180 580");
        Assert.Equal(35, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void NothingSpawnsAtZeroRockets()
    {
        // With zero rockets, the touch still plays the shot sound. It spawns no shell, and the
        // count stays at 0 rather than going negative.
        GameControllerScript.cannonRocket = 0;
        Do("touch 1180 580");
        Assert.Equal(0, GameControllerScript.cannonRocket);
        Assert.Equal(0, Copies("Shell"));
        Assert.True(Logged("Sound cannon shot"));
    }

    [Fact]
    public void EnemyTanksChaseHoldTwentyUnitsOffFireAndAimTheirTurrets()
    {
        // After 3 s, Enemy1 has advanced to z 30 to 40 without firing. By 13 s it holds 19 to 20
        // units from the player and has fired.
        Do("wait 3");
        Assert.InRange(Scene("Enemy1").transform.position.z, 30, 40);
        Assert.False(Logged("Sound tank shot"));
        Do("wait 10");
        Assert.InRange(Vector3.Distance(Scene("Enemy1").transform.position, Player.position), 19, 20);
        Assert.True(Logged("Sound tank shot"));
        // The turret is found by its TargetEnemyTank script. A dot product above 0.99 means it
        // points within about 8 degrees of the player.
        var turret = Scene("Enemy2").GetComponentsInChildren(typeof(TargetEnemyTank))[0].transform;
        Assert.True(Vector3.Dot(turret.forward, (Player.position - turret.position).normalized) > 0.99f);
        // With Enemy2 switched off, the tank drives forward, turns about 90 degrees (0.75 s is
        // 37.5 frames of 2.4 degrees) and drives again. Health must still fall within 3 s.
        Scene("Enemy2").SetActive(false);
        Do("key UpArrow 0.3", "key RightArrow 0.75", "key UpArrow 0.3");
        float health = GameControllerScript.maxHealth;
        Do("wait 3");
        Assert.True(GameControllerScript.maxHealth < health);
    }

    [Fact]
    public void MachineGunTurnsAndFiresOnlyWithinTwentyFiveUnits()
    {
        // The gun starts out of range, so after 1 s it has neither fired nor turned from identity.
        var gun = Scene("Machine Gun").transform;
        Do("wait 1");
        Assert.False(Logged("Sound machine gun"));
        Assert.Equal(Quaternion.identity, gun.rotation);
        // One second forward moves 10 units, as the driving test shows. That brings the gun within
        // range.
        Do("key UpArrow 1", "wait 1");
        Assert.True(Logged("Sound machine gun"));
        // A dot below -0.9 means gun.forward is within about 26 degrees of the direction pointing
        // straight away from the player.
        Assert.True(Vector3.Dot(gun.forward, (Player.position - gun.position).normalized) < -0.9f);
    }

    [Fact]
    public void EnemyBulletsLowerTheHealthBarUntilTheGameIsOver()
    {
        // By 11 s enemy fire has hit, leaving health between 10 and 90.
        Do("wait 11");
        Assert.True(GameControllerScript.isHealthFall);
        Assert.InRange(GameControllerScript.maxHealth, 10, 90);
        var bar = GUI.Calls.First(c => c.Content == "healthFG").Rect;
        // The healthFG bar's width follows health. For example, at 50 health the width is 50 / 100
        // * 426 / 1.23, about 173.17, checked to two decimals.
        Assert.Equal(GameControllerScript.maxHealth / 100f * 426 / 1.23f, bar.width, 2);
        // Thirty more seconds drain health to 0 or below. That destroys the tank and shows Game
        // Over.
        Do("wait 30");
        Assert.True(GameControllerScript.maxHealth <= 0);
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Null(Scene("Player Tank"));
        Assert.True(Shown("Game Over"));
    }

    [Fact]
    public void ClearingBothWavesShowsTheNextLevelThenTheWinScreenWhoseRestartPlaysAgain()
    {
        // The first shot kills Enemy1. A 1.2 s turn (60 frames, 144 degrees) lines up the shot
        // that ends the first wave.
        FireAt(null, 0);
        Do("wait 1");
        FireAt("RightArrow", 1.2f);
        Do("wait 0.1");
        Assert.True(Shown("Get ready for Level 2"));
        Assert.True(GameControllerScript.isPause);
        // The click at 640, 370 starts level 2, which activates Enemy3. A further 0.6 s turn (72
        // degrees) aims the last shot.
        Do("click 640 370", "wait 1");
        Assert.True(Scene("Enemy3").activeInHierarchy);
        FireAt("RightArrow", 0.6f);
        Do("wait 0.1");
        Assert.True(Shown("All Levels Clear"));
        Assert.False(Shown("pause"));
        Assert.False(Shown("droneBtn"));
        // The win screen hides the pause and drone buttons. Its restart at 640, 430 loads level 1
        // with the tank back at the origin.
        Do("click 640 430", "wait 0.1");
        Assert.True(Logged("LoadLevel 1"));
        Assert.Equal(Vector3.zero, Player.position);
        Assert.True(Shown("pause"));
    }

    [Fact]
    public void HelicopterReturnsAboveItsTargetAndClearsTheHelicopterFlags()
    {
        // Both flags are set directly to send the helicopter out. In the first second it moves
        // about 5 units.
        HeliAI.heliEnemiesJumpOut = HeliScriptInvoke.shouldInstanteH_enemy = true;
        var start = Scene("Helicopter").transform.position;
        Do("wait 1");
        Assert.InRange(Vector3.Distance(Scene("Helicopter").transform.position, start), 4.9f, 5.01f);
        // By 12 s it is back within 1 unit of (0, 15, 50) and has cleared both flags.
        Do("wait 11");
        Assert.False(HeliAI.heliEnemiesJumpOut || HeliScriptInvoke.shouldInstanteH_enemy);
        Assert.True(Vector3.Distance(Scene("Helicopter").transform.position, new Vector3(0, 15, 50)) < 1);
    }

    [Fact]
    public void KeysDriveInTheEditorBurningFuelOnlyWhileMoving()
    {
        // One second of UpArrow moves 10 units and leaves 99.5 fuel. Turning 0.3 s gives 36
        // degrees, 15 frames of 2.4, and burns no fuel.
        Do("key UpArrow 1");
        Assert.Equal(10, Player.position.z, 3);
        Assert.Equal(99.5f, FirstPersonControl.maxFuel, 3);
        Do("key RightArrow 0.3");
        Assert.Equal(36, Player.rotation.eulerAngles.y, 2);
        Assert.Equal(99.5f, FirstPersonControl.maxFuel, 3);
    }

    [Fact]
    public void TheTouchPadDrivesOffTheEditorWhereKeysDoNot()
    {
        // Off the editor, the arrow keys move nothing. The touch pad at 120, 510 held 1 s drives
        // 8.5 to 9.5 units straight ahead, and the pad returns to zero afterwards.
        Do("platform Android", "key UpArrow 1");
        Assert.Equal(Vector3.zero, Player.position);
        Do("touch 120 510 1", "wait 0.1");
        Assert.InRange(Player.position.z, 8.5f, 9.5f);
        Assert.Equal(0, Player.position.x, 3);
        Assert.Equal(Vector2.zero, Scene("Move Pad").GetComponent<Joystick>().position);
    }

    [Fact]
    public void OutOfFuelTheTankExplodesAfterItsDeadline()
    {
        // At 0.5 fuel per second, 0.05 fuel lasts 0.1 s, so the 0.2 s drive runs the tank dry. It
        // still stands at 3.5 s and is gone by 5.1 s.
        FirstPersonControl.maxFuel = 0.05f;
        Do("key UpArrow 0.2", "wait 3.5");
        Assert.True(FirstPersonControl.maxFuel <= 0);
        Assert.NotNull(Scene("Player Tank"));
        Do("wait 1.6");
        Assert.Null(Scene("Player Tank"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Equal(1, Copies("Tank Explosion"));
        Assert.True(Shown("Game Over"));
    }

    [Fact]
    public void AMineEndsTheRun()
    {
        // The mine lies behind the start, so 0.6 s in reverse reaches it. Hitting it also sets the
        // camera's death flag.
        Do("key DownArrow 0.6");
        Assert.Null(Scene("Player Tank"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.True(SecondView.cameraChangeDeath);
        Assert.True(Logged("Sound explosion"));
        Assert.Equal(1, Copies("Small Explosion"));
    }

    [Fact]
    public void RollingPastTheLimitEndsTheRunAfterTwoAndAHalfSeconds()
    {
        // A roll of 300 degrees is -60, within the limit, so the tank survives 3 s. At 90 degrees
        // it survives 2.4 s but not 2.6 s, which brackets a 2.5 s deadline.
        Player.localEulerAngles = new Vector3(0, 0, 300);
        Do("wait 3");
        Assert.NotNull(Scene("Player Tank"));
        Player.localEulerAngles = new Vector3(0, 0, 90);
        Do("wait 2.4");
        Assert.NotNull(Scene("Player Tank"));
        Do("wait 0.2");
        Assert.Null(Scene("Player Tank"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
    }

    [Fact]
    public void ACowRunOverDiesAndItsDeathClipStopsAfterTwoAndAHalfSeconds()
    {
        var cow = Scene("Cow");
        // A 0.9 s turn (45 frames, 108 degrees) and then 0.8 s forward (8 units) runs over the
        // cow.
        Do("key RightArrow 0.9", "key UpArrow 0.8");
        Assert.True(cow.animation.IsPlaying("death"));
        Assert.False(cow.animation.IsPlaying("walk"));
        Assert.False(cow.GetComponent<PatrolJavaScript>().enabled);
        Do("wait 2.6");
        Assert.False(cow.animation.IsPlaying("death"));
    }

    [Fact]
    public void AShellKillsAnEnemyTankForFiveXp()
    {
        // Enemy1 lies straight ahead, so one shell kills it for 5 XP and the shell is used up.
        FireAt(null, 0);
        Assert.Null(Scene("Enemy1"));
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);
        Assert.Equal(5, GameControllerScript.xpPoint);
        Assert.Equal(1, Copies("Die Effect"));
        Assert.Equal(0, Copies("Shell"));
    }

    [Fact]
    public void AShellOnScenerySpendsItselfAndScoresNothing()
    {
        // A 36 degree turn aims at the Box. The Box survives, and the shell ends in a small
        // explosion.
        FireAt("RightArrow", 0.3f);
        Assert.NotNull(Scene("Box"));
        Assert.Equal(0, Copies("Shell"));
        Assert.Equal(1, Copies("Small Explosion"));
        Assert.True(Logged("Sound explosion"));
        Assert.Equal(0, GameControllerScript.xpPoint);
    }

    [Fact]
    public void AShellWrecksTheMachineGunAtItsMarkerForThreeXp()
    {
        // A 36 degree turn to the left hits the machine gun. It scores 3 XP, and the wreck is
        // placed at MachBox1's position.
        FireAt("LeftArrow", 0.3f);
        Assert.Null(Scene("Machine Gun"));
        Assert.Equal(1, GameControllerScript.machineGunDestroyedCount);
        Assert.Equal(3, GameControllerScript.xpPoint);
        Assert.Equal(Scene("MachBox1").transform.position, Scene("Machine Gun Wreck(Clone)").transform.position);
    }

    [Fact]
    public void AShellBlowsUpTheOilTankerPickUp()
    {
        // A 72 degree turn to the right aims at the oil tanker. It leaves one wreck and one fire.
        FireAt("RightArrow", 0.6f);
        Assert.Null(Scene("Oil Tanker"));
        Assert.Equal(1, GameControllerScript.oilTankerDestroyedCount);
        Assert.Equal(3, GameControllerScript.xpPoint);
        Assert.Equal(1, Copies("Oil Tanker Wreck"));
        Assert.Equal(1, Copies("Fire Effect"));
    }

    [Fact]
    public void AShellKillsACowAndStopsItsPatrol()
    {
        var cow = Scene("Cow");
        // A 108 degree turn to the right hits the cow, as the run-over test does by driving.
        FireAt("RightArrow", 0.9f);
        Assert.True(cow.animation.IsPlaying("death"));
        Assert.False(cow.animation.IsPlaying("walk"));
        Assert.False(cow.GetComponent<PatrolJavaScript>().enabled);
        Assert.Equal(0, Copies("Shell"));
    }

    [Fact]
    public void AShellKillsACommandoWhoIsRemovedAfterItsDeathClip()
    {
        var commando = Scene("Commando");
        // A 108 degree turn to the left hits the commando. This raises oilTankerDestroyedCount and
        // scores 3 XP, and the body is removed within a second.
        FireAt("LeftArrow", 0.9f);
        Assert.True(commando.animation.IsPlaying("MRG_Daying_on_back"));
        Assert.Equal(1, GameControllerScript.oilTankerDestroyedCount);
        Assert.Equal(3, GameControllerScript.xpPoint);
        Do("wait 1");
        Assert.Null(Scene("Commando"));
    }

    [Fact]
    public void TheDroneButtonStrikesAMachineGunAndTheViewReturnsAfterThreeSeconds()
    {
        Assert.True(Shown("droneBtn"));
        // The click at 1230, 290 presses the drone button, which swaps the default camera for the
        // drone camera.
        Do("click 1230 290");
        Assert.True(Scene("Drone Camera").activeInHierarchy);
        Assert.False(Scene("Default Camera").activeInHierarchy);
        Assert.True(GunScript.isDroneView && GunScript.isDroneActive);
        // Through the drone view, 454, 315 hits the machine gun. The gun is deactivated rather
        // than destroyed, the kill is counted and the drone button is hidden.
        Do("click 454 315");
        Assert.True(Logged("hit: MachineGun"));
        Assert.False(Scene("Machine Gun").activeInHierarchy);
        Assert.Equal(1, GameControllerScript.machineGunDestroyedCount);
        Assert.Equal(1, Copies("Drone Explosion"));
        Assert.False(Shown("droneBtn"));
        // After 3.1 s the default camera is back and the drone view flag is clear.
        Do("wait 3.1");
        Assert.False(Scene("Drone Camera").activeInHierarchy);
        Assert.True(Scene("Default Camera").activeInHierarchy);
        Assert.False(GunScript.isDroneView);
    }

    [Fact]
    public void TheDroneCountsTanksApart()
    {
        // In the drone view, 640, 100 hits Enemy1. It counts as a tank, not a machine gun.
        Do("click 1230 290", "click 640 100");
        Assert.False(Scene("Enemy1").activeInHierarchy);
        Assert.Equal(1, GameControllerScript.tankDestroyedCount);
        Assert.Equal(0, GameControllerScript.machineGunDestroyedCount);
    }

    [Fact]
    public void OnAndroidTheDroneWaitsForATouch()
    {
        // On Android, the click opens the drone view, but the strike waits for the touch that
        // follows.
        Do("platform Android", "click 1230 290", "wait 0.1");
        Assert.False(Logged("Exception"));
        Do("touch 640 100");
        Assert.False(Scene("Enemy1").activeInHierarchy);
    }

    [Fact]
    public void ADroneTapOnNothingExplodesAsAMiss()
    {
        // With the terrain off, the tap at 200, 600 hits no collider. It must still make one
        // explosion without logging an exception.
        Scene("Terrain").SetActive(false);
        Do("click 1230 290", "click 200 600");
        Assert.False(Logged("Exception"));
        Assert.Equal(1, Copies("Drone Explosion"));
    }

    [Fact]
    public void ADroneMissCountsNothingAndItsExplosionGoesAfterTwoSeconds()
    {
        // With the terrain on, the same tap hits the terrain. The explosion is gone after 2.1 s,
        // and nothing is counted.
        Do("click 1230 290", "click 200 600");
        Assert.True(Logged("hit: Terrain"));
        Assert.Equal(1, Copies("Drone Explosion"));
        Do("wait 2.1");
        Assert.Equal(0, Copies("Drone Explosion"));
        Assert.Equal(0, GameControllerScript.tankDestroyedCount + GameControllerScript.machineGunDestroyedCount);
    }
}
