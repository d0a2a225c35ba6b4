using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void WaterFiresThreeShotsAndCostsOneWater()
    {
        var ship = Make<Player>("Ship", 0, -4);
        ship.bull = Prefab<Bullet>("Bullet");
        Engine.Step(0.02f);
        ship.water();
        Assert.Equal(new[] { -4f, 0f, 4f }, Named("Bullet(Clone)").Select(b => b.transform.position.x).OrderBy(x => x));
        Assert.Equal(9, ship.wt);
    }

    [Fact]
    public void ShotClimbsEightASecondAndIsGoneAfterFourSeconds()
    {
        var shot = (GameObject)Object.Instantiate(Prefab<Bullet>("Bullet"), new Vector3(0, -20), Quaternion.identity);
        Play(1);
        Assert.Equal(-12, shot.transform.position.y, 2);
        Play(3.1f);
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

        Engine.Reset();
        var screen = Make<ManageBase>("Manage");
        screen.text = Make<UnityEngine.UI.Text>("Score");
        Engine.Step(0.02f);
        Assert.Equal("10", screen.text.text);
        screen.Reload();
        Assert.Equal("0", Application.loadedLevelName);
    }
}
