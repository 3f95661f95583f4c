/*
 * Builds a minimal scene by hand and steps Scene.Frame at 30 frames per second to check
 * enemies_clone's burst timing without the menus. The scene holds a hero, a template monster whose
 * enemies targets the hero, and a manager carrying the spawner. The assembly attribute runs tests
 * one at a time because they share the static Scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests
{
    [Fact]
    public void EnemiesCloneSpawnsItsWaveInBurstsOnTheFrameLoop()
    {
        Scene.Reset();
        var hero = new GameObject("hero");
        Scene.Add(hero);
        var monster = new GameObject("monster_W2_0");
        Scene.Add(monster);
        monster.AddComponent<Animator>();
        monster.AddComponent<enemies>().target = hero.transform;
        var manager = new GameObject("gamemaneger");
        Scene.Add(manager);
        var spawner = manager.AddComponent<enemies_clone>();
        (spawner.enemies_1, spawner.Limitclone, spawner.amount_OF_Enemy) = (monster, 1, 3);

        // 1.9 seconds (57 frames) pass with no clone, and by 2.1 seconds a burst of 2 appears with
        // Limitclone 1.
        Wait(1.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)"));
        Wait(0.2f);
        var first = GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)");
        Assert.Equal(2, first.Length);
        Assert.All(first, c => Assert.Equal("monster_W2_0(Clone)", c.name));
        // At 3.9 seconds there are still 2; by 4.3 seconds the amount of 3 lets only one more
        // spawn.
        Wait(1.8f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)").Length);
        Wait(0.4f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)").Length);

        // Destroy is deferred, so the clone still compares non-null until the next frame.
        Object.Destroy(first[0]);
        Assert.True(first[0] != null);
        Scene.Frame(1f / 30);
        Assert.True(first[0] == null);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("monster_W2_0(Clone)").Length);
    }

    static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames, for example 1.9 to 57 and 0.2 to 6.
        for (int i = 0; i < System.Math.Round(seconds * 30); i++) Scene.Frame(1f / 30);
    }
}
