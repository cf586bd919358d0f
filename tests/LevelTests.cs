/*
 * Tests ChangeLevel and GeneratorCtrl through SceneManager's active scene, which starts as Test
 * from Level's constructor and changes at the end of the frame in which a load is asked for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

public class LevelTests : Level {
    [Fact]
    public void ChangeLevelLoadsTheLevelForThePlayerOrAButtonOnly() {
        GameObject gate = Make("Gate");
        gate.AddComponent<Collider>();
        gate.AddComponent<ChangeLevel>().LevelToLoad = "Level2";
        Hit(gate, "EnemyBullet");
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Hit(gate, "Player");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        ChangeLevel button = Make("Button").AddComponent<ChangeLevel>();
        button.LevelToLoad = "Menu";
        button.changeScene();
        Engine.Step();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GeneratorsShutDownByFourBulletsEachAndTheLastOneWinsTheLevel() {
        GameObject[] all = Generators();
        all[1].SetActive(false);
        all[6].SetActive(false);
        Engine.Step();
        // Switching off Gen2 and Genp3 and stepping once must leave all eight active again.
        Assert.All(all, o => Assert.True(o.activeSelf));
        Hit(all[0], "EnemyBullet", 4);
        Hit(all[0], "PlayerBullet", 3);
        Assert.True(all[0].activeSelf);
        Hit(all[0], "PlayerBullet");
        // Four player bullets on Gen1 switch off only Gen1 and its plant Genp1, indexes 0 and 4;
        // the enemy bullets before them count for nothing.
        Assert.Equal(new[] { 1, 2, 3, 5, 6, 7 }, Enumerable.Range(0, 8).Where(i => all[i].activeSelf));
        Hit(all[3], "PlayerBullet", 4);
        Hit(all[1], "PlayerBullet", 4);
        // The generators go down out of order, 1, 4, 2 and then 3, and only the last of the four
        // changes the scene.
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Hit(all[2], "PlayerBullet", 4);
        Assert.Equal("Victory", SceneManager.GetActiveScene().name);
    }
}
