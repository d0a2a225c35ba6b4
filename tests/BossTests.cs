using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    [Fact]
    public void GunBossFiresOnItsTimerAndIgnoresTheShip()
    {
        var ship = new GameObject("Ship");
        ship.AddComponent<Collider2D>();
        var boss = Make<EnemyGunBoss>("Boss", 0, 3);
        boss.EnemyBulletGo = Prefab<EnemyBullet>("EnemyBullet");
        boss.lives = 5;
        ship.transform.position = new Vector3(0, 3);
        Play(1);
        Assert.Single(Named("EnemyBullet(Clone)"));
        Assert.Equal(5, boss.lives);
        Assert.Same(ship, GameObject.Find("Ship"));
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void KillingTheGunBossMovesTheShopToMidScreen()
    {
        var boss = Make<EnemyGunBoss>("Boss", 0, 3);
        boss.lives = 1;
        boss.lavel = 4;
        boss.explosm = Prefab<Die>("Explosion");
        Shoot(0, 3);
        Engine.Step(0.02f);
        Assert.Equal("5", Application.loadedLevelName);
        Assert.Equal(5, PlayerPrefs.GetInt("Lavel"));

        var shop = Make<Shop>("Shop", 0, 2);
        Engine.Step(0.02f);
        Assert.Equal(Screen.width / 2, shop.transform.position.x);
    }

    [Fact]
    public void SpawnerSendsEnemiesUnderAThousandThenOneBoss()
    {
        var spawner = Make<spawnScript>("Spawner", 0, 8);
        spawner.GetComponent<Renderer>().bounds.size = new Vector3(6, 1, 0);
        spawner.e = Prefab<EnemyBullet2>("Enemy");
        spawner.e4 = Prefab<EnemyBullet2>("Boss");
        Play(4.1f);
        var enemies = Named("Enemy(Clone)");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.InRange(e.transform.position.x, -3, 3));
        Player.score = 1000;
        Play(10);
        Assert.Single(Named("Boss(Clone)"));
        Assert.Equal(2, Named("Enemy(Clone)").Length);
    }
}
