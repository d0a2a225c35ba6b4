using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds its objects in code, as a scene would hold them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Clean();
    }

    protected static void Clean()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Player.score = 0;
        Player.sos = 0;
        Player.fire = 0;
        EnemyGunBoss.shop = false;
        Input.acceleration = new Vector3(0, 0, 0);
    }

    /// <summary>A scene object with a trigger circle and nothing else.</summary>
    protected static GameObject Thing(string name, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    protected static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        var gameObject = Thing(name, x, y);
        gameObject.AddComponent<SpriteRenderer>();
        return gameObject.AddComponent<T>();
    }

    protected static GameObject Prefab<T>(string name) where T : Component, new()
    {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<T>();
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    /// <summary>An enemy of any of the enemy classes, with its lives and the prefabs it uses.</summary>
    protected static T Enemy<T>(float x, float y, int lives) where T : MonoBehaviour, new()
    {
        var enemy = Make<T>(typeof(T).Name, x, y);
        dynamic fields = enemy;
        fields.lives = lives;
        fields.explosm = Prefab<Die>("Explosion");
        fields.EnemyBulletGo = Prefab<EnemyBullet>("EnemyBullet");
        return enemy;
    }

    /// <summary>A water shot, as Player.water() leaves it.</summary>
    protected static GameObject Shoot(float x, float y)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Prefab<Bullet>("Bullet"), new Vector3(x, y), Quaternion.identity);
    }

    protected static void Play(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Engine.Step(0.02f);
    }

    protected static GameObject[] Named(string name)
    {
        return Engine.Objects.Where(o => o.name == name).ToArray();
    }

    protected static string[] Printed(Action action)
    {
        var was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(was);
        }
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>Looks at the scene in its Update: after the frame's contacts, before its removals.</summary>
    protected class Probe : MonoBehaviour
    {
        public Func<object> look;
        public object seen;

        void Update()
        {
            seen = look();
        }
    }

    protected static Probe Watch(Func<object> look)
    {
        var probe = new GameObject("Probe").AddComponent<Probe>();
        probe.look = look;
        return probe;
    }
}
