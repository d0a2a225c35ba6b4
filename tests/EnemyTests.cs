/*
 * These tests check the enemy behaviours in the stub scene. Objects are set up through the
 * SceneTest helpers, played through 0.02 s frames, and checked for lives, hit flashes, scores,
 * level requests, saved counters, movement and firing. The generic helpers run one case per enemy
 * type, each starting with Clean, so one fact covers every type it lists. Fields such as lives are
 * reached through dynamic so that a single helper serves all the types.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// The enemy has two lives. The first shot, at the origin, must cost one life, turn the sprite
    /// red and use up the bullet in that same frame, and 0.3 s later the colour must be white
    /// again. The second shot, aimed at wherever the enemy has drifted, must give the score, let
    /// the probe see one explosion and leave no object of that name.
    /// </summary>
    static void HitAndKill<T>(int score) where T : MonoBehaviour, new()
    {
        Clean();
        var enemy = Enemy<T>(0, 0, 2);
        var color = enemy.GetComponent<SpriteRenderer>();
        Shoot(0, 0);
        Engine.Step(0.02f);
        Assert.Equal(1, ((dynamic)enemy).lives);
        Assert.Equal(Color.red, color.color);
        Assert.Empty(Named("Bullet(Clone)"));
        Play(0.3f);
        Assert.Equal(Color.white, color.color);

        var probe = Watch(() => Named("Explosion(Clone)").Length);
        Shoot(enemy.transform.position.x, enemy.transform.position.y);
        Engine.Step(0.02f);
        Assert.Equal(score, Player.score);
        Assert.Equal(1, probe.seen);
        Assert.Null(GameObject.Find(typeof(T).Name));
    }

    [Fact]
    public void ShotsCostLivesFlashRedAndTheKillScoresAndExplodes()
    {
        HitAndKill<EnemyZero>(10);
        HitAndKill<EnemyMiniBoss>(10);
        HitAndKill<EnemHorizontal>(10);
        HitAndKill<FinalScript>(10);
        // The gun types score 20 for a kill and the others 10.
        HitAndKill<EnemyGun>(20);
        HitAndKill<EnemyGunBoss>(20);
    }

    /// <summary>
    /// The ship is put on the enemy, so they meet in the first frame. The ship must be gone, the
    /// level requested and the kill scored, even with 50 or 1000 lives left.
    /// </summary>
    static void Crash<T>(string level, int score, int lives = 5) where T : MonoBehaviour, new()
    {
        Clean();
        Enemy<T>(0, 0, lives);
        Thing("Ship");
        Engine.Step(0.02f);
        Assert.Null(GameObject.Find("Ship"));
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(score, Player.score);
    }

    [Fact]
    public void ShipContactDestroysTheShipRequestsGameOverAndStillScoresTheKill()
    {
        Crash<EnemyZero>("44", 10);
        Crash<EnemyMiniBoss>("3", 10);
        Crash<EnemHorizontal>("3", 10);
        Crash<FinalScript>("3", 10);
        Crash<EnemyGun>("3", 0);
        Crash<EnemyZero>("44", 10, 50);
        Crash<EnemyMiniBoss>("3", 10, 50);
        Crash<EnemHorizontal>("3", 10, 50);
        Crash<FinalScript>("3", 10, 1000);
    }

    /// <summary>Reaches the right edge (turning there within the frame), then goes back as far as x.</summary>
    static bool Sweeps(List<float> path, float x)
    {
        // The check right > 0 also rejects a path whose first sample is already at the edge. For
        // example, -3.3, …, 3.15, …, -3.2 passes for x = -3.1.
        int right = path.FindIndex(p => p >= 3.1f);
        return right > 0 && path.Skip(right).Any(p => p <= x);
    }

    [Fact]
    public void EnemiesDriftDownSweepBetweenTheEdgesAndSpin()
    {
        var zero = Make<EnemyZero>("Zero", -20, 0);
        var mini = Make<EnemyMiniBoss>("Mini", -20, 10);
        var vertical = Make<EnemyGunVertical>("Vertical", -20, 20);
        vertical.lives = 5;
        var gun = Make<EnemyGun>("Gun", -3.3f, 0);
        var final = Make<FinalScript>("Final", -3.3f, 10);
        var horizontal = Make<EnemHorizontal>("Horizontal", -3.3f, 20);
        Play(1);
        // After one second, EnemyZero and the mini-boss have dropped 0.5, the vertical enemy 0.95,
        // and the gun has turned 50 degrees.
        Assert.Equal(-0.5f, zero.transform.position.y, 2);
        Assert.Equal(9.5f, mini.transform.position.y, 2);
        Assert.Equal(20 - 0.95f, vertical.transform.position.y, 2);
        Assert.Equal(40, vertical.transform.position.z);
        Assert.Equal(50, gun.transform.eulerAngles.z);

        var paths = new[] { new List<float>(), new List<float>(), new List<float>() };
        // 700 frames are 14 s, and every x must stay within ±3.4. The horizontal enemy need only
        // come back to 3 after reaching the right edge.
        for (int i = 0; i < 700; i++)
        {
            Engine.Step(0.02f);
            paths[0].Add(gun.transform.position.x);
            paths[1].Add(final.transform.position.x);
            paths[2].Add(horizontal.transform.position.x);
        }
        foreach (var path in paths)
            Assert.All(path, x => Assert.InRange(x, -3.4f, 3.4f));
        Assert.True(Sweeps(paths[0], -3.1f));
        Assert.True(Sweeps(paths[1], -3.1f));
        Assert.True(Sweeps(paths[2], 3f));
    }

    [Fact]
    public void GunBossFiresOnItsTimerAndIgnoresTheShip()
    {
        var ship = new GameObject("Ship");
        ship.AddComponent<Collider2D>();
        var boss = Make<EnemyGunBoss>("Boss", 0, 3);
        boss.EnemyBulletGo = Prefab<EnemyBullet>("EnemyBullet");
        boss.lives = 5;
        ship.transform.position = new Vector3(0, 3);
        // The ship sits on the boss, yet the boss keeps its 5 lives, the ship stays and no level
        // is requested, while one bullet is fired.
        Play(1);
        Assert.Single(Named("EnemyBullet(Clone)"));
        Assert.Equal(5, boss.lives);
        Assert.Same(ship, GameObject.Find("Ship"));
        Assert.Null(Application.loadedLevelName);
    }

    static int Fired<T>(float y, bool ship, float seconds) where T : MonoBehaviour, new()
    {
        Clean();
        if (ship)
            Thing("Ship", 10, -4);
        // The ship, when present, is at (10, -4), away from the shooter. Through dynamic,
        // EnemyGunDulo is given its bullet in Bullet and every other type in EnemyBulletGo.
        dynamic shooter = Make<T>(typeof(T).Name, 0, y);
        var bullet = Prefab<Bullet1>("EnemyBullet");
        if (shooter is EnemyGunDulo)
            shooter.Bullet = bullet;
        else
            shooter.EnemyBulletGo = bullet;
        Play(seconds);
        return Named("EnemyBullet(Clone)").Length;
    }

    [Fact]
    public void EnemiesFireOnTheirTimersWhileTheShipExistsAndBelowElevenWhereTheyCheck()
    {
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] {
            Fired<EnemyGun>(15, true, 30), Fired<EnemHorizontal>(0, true, 2), Fired<FinalScript>(0, true, 1),
            Fired<EnemyMiniBoss>(0, true, 2), Fired<EnemyGunDulo>(0, true, 1), Fired<LaserDulo>(0, true, 1) });
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] {
            Fired<EnemyGun>(0, false, 30), Fired<EnemHorizontal>(0, false, 2), Fired<FinalScript>(0, false, 1),
            Fired<EnemyMiniBoss>(0, false, 2), Fired<EnemyGunDulo>(0, false, 1), Fired<LaserDulo>(0, false, 1) });
        // EnemyGun is left out here because it fires at y 15 too.
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] {
            Fired<EnemHorizontal>(15, true, 2), Fired<FinalScript>(15, true, 1), Fired<EnemyMiniBoss>(15, true, 2),
            Fired<EnemyGunDulo>(15, true, 1), Fired<LaserDulo>(15, true, 1) });
    }

    [Fact]
    public void EnemyBulletsMoveTheirWayAndAreGoneAfterFiveSeconds()
    {
        var ship = Thing("Ship", 4, -4);
        var mini = Make<EnemyMiniBoss>("Mini", 0, 0);
        mini.lives = 5;
        mini.EnemyBulletGo = Prefab<Bullet1>("Aimed");
        var left = (GameObject)Object.Instantiate(Prefab<BulletHorizontal>("Left"), new Vector3(0, -10), Quaternion.identity);
        var down = (GameObject)Object.Instantiate(Prefab<Enemy>("Down"), new Vector3(5, 0), Quaternion.identity);
        var down2 = (GameObject)Object.Instantiate(Prefab<EnemyBullet>("Down2"), new Vector3(5, 0), Quaternion.identity);
        // The ship is destroyed after the aimed bullet is out, yet that bullet still ends at the
        // ship's old place (4, -4). In the same 3 s the others travel 30 units, 10 a second, and
        // 7.1 s in all leaves only the mini-boss.
        Play(2);
        var aimed = Named("Aimed(Clone)").Single();
        Object.Destroy(ship);
        Play(1);
        Assert.Equal(4, aimed.transform.position.x, 1);
        Assert.Equal(-4, aimed.transform.position.y, 1);
        Assert.Equal(-30, left.transform.position.x, 1);
        Assert.Equal(-30, down.transform.position.y, 1);
        Assert.Equal(-30, down2.transform.position.y, 1);
        Play(4.1f);
        Assert.Equal(new[] { "Mini" }, Engine.Objects.Select(o => o.name));
    }

    [Fact]
    public void RescuesAndPutOutFiresAreCountedAndSavedAndStolkEndsTheLevel()
    {
        var sos = Make<EnemyGunVertical>("SOS", 0, 0);
        sos.lives = 5;
        Thing("Ship", 0, 0);
        var fire = Make<EnemyGunVertical>("Fire", 5, 0);
        fire.lives = 1;
        // The ship touches SOS and the shot hits Fire. Each must be counted once in PlayerPrefs
        // and be gone within that frame.
        Shoot(5, 0);
        Engine.Step(0.02f);
        Assert.Equal(1, PlayerPrefs.GetInt("SOS"));
        Assert.Equal(1, PlayerPrefs.GetInt("Fire"));
        Assert.Null(GameObject.Find("SOS"));
        Assert.Null(GameObject.Find("Fire"));

        var stolk = Make<EnemyGunVertical>("Stolk", 10, 0);
        stolk.lives = 5;
        stolk.lavel = 7;
        Thing("Ship", 10, 0);
        Engine.Step(0.02f);
        Assert.Equal("7", Application.loadedLevelName);
    }

    [Fact]
    public void ExplosionIsGoneAfterAMomentAndFireGrowsThenShrinksAfterAContact()
    {
        Object.Instantiate(Prefab<Die>("Explosion"));
        var fire = new GameObject("Fire");
        fire.transform.position = new Vector3(10, 0, 0);
        fire.AddComponent<Collider>();
        fire.AddComponent<FireScript>();
        // At 0.78 s the explosion is still there and by 0.82 s it is gone. Meanwhile the untouched
        // fire has grown to 0.41.
        Play(0.78f);
        Assert.Single(Named("Explosion(Clone)"));
        Play(0.04f);
        Assert.Empty(Named("Explosion(Clone)"));
        Assert.Equal(0.41f, fire.transform.localScale.x, 3);

        var water = new GameObject("Water");
        // The water is 0.5 away in z, inside the 1.0 reach of two default radii, so a 3D contact
        // starts. Within 0.2 s "Error" must be printed once and the fire must shrink to 0.31.
        water.transform.position = new Vector3(10, 0, 0.5f);
        water.AddComponent<Collider>();
        Assert.Equal(new[] { "Error" }, Printed(() => Play(0.2f)));
        Assert.Equal(0.31f, fire.transform.localScale.x, 3);
    }
}
