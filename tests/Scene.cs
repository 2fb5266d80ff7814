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
}
