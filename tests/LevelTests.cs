/*
 * These tests check the menus, description, background, score screen, shop, spawner and the kills
 * that request the next level, played through the stub scene. Each sets fields directly and then
 * checks the level name asked of Application, the PlayerPrefs values or positions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void MainMenuStartsDescribesAndQuits()
    {
        var menu = Make<StartScene>("Menu");
        menu.StartSc();
        Assert.Equal("1", Application.loadedLevelName);
        menu.Opisanie();
        Assert.Equal("12", Application.loadedLevelName);
        bool quit = false;
        // Application.quitting is static, so the handler is removed again and does not outlive
        // this test.
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        menu.Quit();
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void DescriptionFollowsItsSlider()
    {
        var page = Make<text>("Text", 0, 1);
        page.mainSlider = Make<Slider>("Slider");
        page.mainSlider.value = 2;
        Engine.Step(0.02f);
        // A slider value of 2 moves the page from y 1 to y 3.
        Assert.Equal(3, page.transform.position.y);
    }

    [Fact]
    public void BackgroundScrollsItsTexture()
    {
        var background = Make<Background>("Background");
        Play(3);
        Vector2 offset = background.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Assert.Equal(0, offset.x);
        // Three seconds give a y offset of 0.2, and x stays 0.
        Assert.Equal(0.2f, offset.y, 3);
    }

    /// <summary>
    /// The first frame runs with the given lives. Lives are then forced to 1 so that one shot
    /// kills, and the requested level is returned, or null if there is none.
    /// </summary>
    static string KillLevel<T>(int lives, System.Action<dynamic> set = null) where T : MonoBehaviour, new()
    {
        Clean();
        var enemy = Enemy<T>(0, 0, lives);
        dynamic fields = enemy;
        set?.Invoke(fields);
        Engine.Step(0.02f);
        fields.lives = 1;
        Shoot(enemy.transform.position.x, enemy.transform.position.y);
        Engine.Step(0.02f);
        return Application.loadedLevelName;
    }

    [Fact]
    public void MiniBossAndBossKillsRequestTheNextLevel()
    {
        // The EnemyZero case is exact: 50 lives gives level 2, while 49 and 51 give none.
        Assert.Equal("2", KillLevel<EnemyZero>(50));
        Assert.Null(KillLevel<EnemyZero>(49));
        Assert.Null(KillLevel<EnemyZero>(51));
        Assert.Equal("2", KillLevel<EnemyMiniBoss>(50));
        Assert.Equal("3", KillLevel<EnemyGun>(5, e => e.minibos = true));
        Assert.Equal("7", KillLevel<EnemHorizontal>(50, e => e.lavel = 6));
        Assert.Equal(7, PlayerPrefs.GetInt("Lavel"));
        // With lavel 2 the final boss needs exactly 1000 lives. At 999 nothing is requested and
        // Lavel is expected to read 0.
        Assert.Null(KillLevel<FinalScript>(999, e => e.lavel = 2));
        Assert.Equal(0, PlayerPrefs.GetInt("Lavel"));
        Assert.Equal("3", KillLevel<FinalScript>(1000, e => e.lavel = 2));
        Assert.Equal(3, PlayerPrefs.GetInt("Lavel"));
    }

    [Fact]
    public void ScoreScreenShowsRescuesAndFiresAndQuits()
    {
        PlayerPrefs.SetInt("SOS", 3);
        PlayerPrefs.SetInt("Fire", 5);
        var screen = Make<Score>("Score");
        screen.t1 = Make<Text>("Fires");
        screen.t2 = Make<Text>("Rescues");
        Engine.Step(0.02f);
        Assert.Equal("5", screen.t1.text);
        Assert.Equal("3", screen.t2.text);
        screen.Quit();
        Assert.Equal("1", Application.loadedLevelName);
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
        // The shop goes to x 540, half the stub's 1080-wide screen.
        Assert.Equal(Screen.width / 2, shop.transform.position.x);
    }

    [Fact]
    public void SpawnerSendsEnemiesUnderAThousandThenOneBoss()
    {
        var spawner = Make<spawnScript>("Spawner", 0, 8);
        // A width of 6 around x 0 gives the -3 to 3 range checked below.
        spawner.GetComponent<Renderer>().bounds.size = new Vector3(6, 1, 0);
        spawner.e = Prefab<EnemyBullet2>("Enemy");
        spawner.e4 = Prefab<EnemyBullet2>("Boss");
        Play(4.1f);
        var enemies = Named("Enemy(Clone)");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.InRange(e.transform.position.x, -3, 3));
        // Once the score reaches 1000, the next 10 s must bring one boss and no further enemies.
        Player.score = 1000;
        Play(10);
        Assert.Single(Named("Boss(Clone)"));
        Assert.Equal(2, Named("Enemy(Clone)").Length);
    }
}
