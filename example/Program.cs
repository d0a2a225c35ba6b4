// The host's part for the first level: builds the objects its scene would hold, plays about 20
// seconds through the stand-in for the engine, tilting and pressing the water button, and prints
// what came of it.
using System.Linq;
using UnityEngine;

class Program
{
    /// <summary>
    /// Each prefab made here gets a Collider2D with the default 0.5 radius, so its clones take part
    /// in the 2D trigger contacts.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    static void Main()
    {
        var explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<Die>();

        var ship = new GameObject("Ship");
        ship.transform.position = new Vector3(0, -4, 0);
        ship.AddComponent<Collider2D>();
        var player = ship.AddComponent<Player>();
        player.bull = Prefab("Bullet");
        player.bull.AddComponent<Bullet>();
        player.des = explosion;

        var background = new GameObject("Background");
        background.AddComponent<Renderer>();
        background.AddComponent<Background>();

        var spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(0, 4.5f, 0);
        // With the camera's half-height 5 and a 1080 by 1920 screen, the point is (2.8125, 5, 0),
        // and doubling it gives bounds of 5.625 by 10.
        spawner.AddComponent<Renderer>().bounds.size = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0)) * 2;
        var spawn = spawner.AddComponent<spawnScript>();

        spawn.e = Prefab("Enemy");
        spawn.e.AddComponent<SpriteRenderer>();
        var enemy = spawn.e.AddComponent<EnemyZero>();
        enemy.lives = 2;
        enemy.explosm = explosion;

        spawn.e4 = Prefab("Boss");
        spawn.e4.AddComponent<SpriteRenderer>();
        var boss = spawn.e4.AddComponent<FinalScript>();
        boss.lives = 1000;
        boss.EnemyBulletGo = Prefab("EnemyBullet");
        boss.EnemyBulletGo.AddComponent<EnemyBullet>();
        boss.explosm = explosion;

        // The loop ends after 1000 frames of 0.02 s, which is 20 s, or at the first frame after a
        // level has been requested.
        for (int frame = 1; frame <= 1000 && Application.loadedLevelName == null; frame++)
        {
            // The tilt flips every 100 frames. Frames 1 to 49 give (51 to 99) / 100 = 0, which is
            // even, so the tilt is 0.3. Frames 50 to 149 give 1, which is odd, so it is -0.3.
            Input.acceleration = new Vector3((frame + 50) / 100 % 2 == 0 ? 0.3f : -0.3f, 0, 0);
            // The water button is pressed every 25 frames, twice a second.
            if (frame % 25 == 0)
                player.water();
            Engine.Step(0.02f);
            // A status line is printed once a second. Spawned enemies are counted by the "(Clone)"
            // suffix that Instantiate adds.
            if (frame % 50 == 0)
                System.Console.WriteLine($"{Time.time,4:F0} s: ship at {ship.transform.position}, water {player.wt}, " +
                    $"{Engine.Objects.Count(o => o.name == "Enemy(Clone)")} enemies, score {Player.score}");
        }
        // Each behaviour on the ship gets OnGUI once, after play ends, so its labels reach the
        // console.
        ship.SendMessage("OnGUI");
        System.Console.WriteLine("Score: " + Player.score);
        System.Console.WriteLine("Level requested: " + (Application.loadedLevelName ?? "none"));
    }
}
