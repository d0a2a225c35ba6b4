/*
 * Tests the player ship and its water shots in scenes that SceneTest builds in code, advancing
 * time in 0.02-second frames through Engine.Step or Play. They cover tilt steering, firing and
 * refilling water, the HUD text, contact with an enemy, the lifetime of a shot, and the kill score
 * carried to the result screen. The SceneTest constructor clears static state and PlayerPrefs, so
 * each test starts from an empty scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void TiltSteersTheShipWithinTheWidenedEdgesNeverBelowItsStart()
    {
        var ship = Make<Player>("Ship", 0, -4);
        Input.acceleration = new Vector3(1, -1, 0);
        Play(1);
        Assert.Equal(6, ship.transform.position.x, 2);
        Assert.Equal(-4, ship.transform.position.y);
        Assert.Equal(3, ship.transform.position.z);

        Input.acceleration = new Vector3(-1, 1, 0);
        Play(10);
        // The edge depends on the screen's aspect: a 1600 by 900 screen gives 5 * 1600 / 900 ≈
        // 8.889.
        float halfWidth = 5f * Screen.width / Screen.height;
        Assert.Equal(-halfWidth - 19.225f, ship.transform.position.x, 3);
        Assert.Equal(5 + 20.225f, ship.transform.position.y, 3);
    }

    [Fact]
    public void WaterFiresThreeShotsCostsOneNoneAtZeroAndRefillsAtWater()
    {
        var ship = Make<Player>("Ship", 0, -4);
        ship.bull = Prefab<Bullet>("Bullet");
        // One frame runs before water() is called directly. Water starts at 10, as the HUD test
        // shows, so one volley leaves 9.
        Engine.Step(0.02f);
        ship.water();
        Assert.Equal(new[] { -4f, 0f, 4f }, Named("Bullet(Clone)").Select(b => b.transform.position.x).OrderBy(x => x));
        Assert.Equal(9, ship.wt);

        ship.wt = 0;
        ship.water();
        // With wt at 0 no new shots appear, so only the first volley's three remain.
        Assert.Equal(3, Named("Bullet(Clone)").Length);
        Thing("water", 0, -4);
        Engine.Step(0.02f);
        Assert.Equal(1000, ship.wt);
    }

    [Fact]
    public void HudShowsWaterAndLives()
    {
        var ship = Make<Player>("Ship");
        Engine.Step(0.02f);
        Assert.Equal(new[] { "Water 10", "lifes point10" }, Printed(() => ship.gameObject.SendMessage("OnGUI")));
    }

    [Fact]
    public void TouchingAnEnemyDestroysTheShipAndEndsTheGame()
    {
        var ship = Make<Player>("Ship", 0, -4);
        ship.des = Prefab<Die>("Explosion");
        Thing("Enemy", 0, -4);
        // The probe reads the count in Update, after the frame's contacts and before its removals,
        // so it sees the explosion spawned by the contact.
        var probe = Watch(() => Named("Explosion(Clone)").Length);
        Engine.Step(0.02f);
        Assert.Equal(1, probe.seen);
        Assert.Null(GameObject.Find("Ship"));
        Assert.Equal("44", Application.loadedLevelName);
    }

    [Fact]
    public void ShotClimbsEightASecondAndIsGoneAfterFourSecondsAboveTwentyOrOnAnEnemy()
    {
        var shot = Shoot(0, -20);
        Play(1);
        Assert.Equal(-12, shot.transform.position.y, 2);
        Play(3.1f);
        Assert.Empty(Named("Bullet(Clone)"));

        // At 8 a second, one frame moves this shot 0.16, to 20.06, which is above 20. The shot at
        // 5, 0 goes because it is on the enemy.
        Shoot(0, 19.9f);
        Thing("Enemy", 5, 0);
        Shoot(5, 0);
        Engine.Step(0.02f);
        Assert.Empty(Named("Bullet(Clone)"));
    }

    [Fact]
    public void KillScoreIsSavedAndTheResultScreenShowsIt()
    {
        Make<Player>("Ship", 0, -4);
        var enemy = Make<EnemyZero>("Enemy", 0, 3);
        enemy.lives = 1;
        enemy.explosm = Prefab<Die>("Explosion");
        Shoot(0, 3);
        Engine.Step(0.02f);
        Assert.Equal(10, PlayerPrefs.GetInt("Score"));

        // Reset clears the scene but not PlayerPrefs, so the saved score reaches the result
        // screen.
        Engine.Reset();
        var screen = Make<ManageBase>("Manage");
        screen.text = Make<UnityEngine.UI.Text>("Score");
        Engine.Step(0.02f);
        Assert.Equal("10", screen.text.text);
        screen.Reload();
        Assert.Equal("0", Application.loadedLevelName);
    }
}
