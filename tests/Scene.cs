using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a test's few scene objects on the engine stand-in, from the race state that it sets.
/// </summary>
static class Scene
{
    public static void New(int player = 1, int level = 1)
    {
        Engine.Clear();
        Controller.canPlay = false;
        Controller.finished = false;
        Controller.level = level;
        Controller.Player = player;
        Controller.score = 0;
        Controller.times = 1;
        Player_Handle.crashed = false;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    /// <summary>Prefabs NAME_01 and on, each tagged with its own name.</summary>
    public static GameObject[] Prefabs(string name, int count)
    {
        GameObject[] prefabs = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            prefabs[i] = GameObject.Prefab(name + "_" + (i + 1).ToString("00"));
            prefabs[i].tag = prefabs[i].name;
        }
        return prefabs;
    }

    /// <summary>The rider as the race level holds it, after its first frame and its 0.2 s start.</summary>
    public static Player_Handle Rider()
    {
        Player_Handle rider = Add<Player_Handle>("Player");
        rider.gameObject.tag = "Player";
        rider.gameObject.AddComponent<AudioSource>();
        rider.gameObject.AddComponent<Collider>();
        foreach (string table in new[] { "scoretable_next", "scoretable_ending", "scoretable_restart", "score_medium", "effect_crash" })
            typeof(Player_Handle).GetField(table).SetValue(rider, GameObject.Prefab(table));
        Add<Animation>("Player_Object_01");
        new GameObject("Player_Shadow");
        Engine.Run(0.22f);
        return rider;
    }

    public static Challenger Rival()
    {
        Challenger rival = Add<Challenger>("Challenger");
        Add<Animation>("Challenger_Object", rival.transform);
        Engine.Frame();
        return rival;
    }

    public static bool Shown(string prefab) => GameObject.Find(prefab + "(Clone)") != null;
}
