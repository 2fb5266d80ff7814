/*
 * Checks that the spawning and selection components pick prefabs by the race state Scene.New sets,
 * and that they name, tag and parent the resulting objects. The prefabs come from Scene.Prefabs,
 * which tags each one with its own name, so a tag shows which prefab was chosen.
 */
using UnityEngine;
using Xunit;

public class SpawnTests
{
    [Fact]
    public void EmittersSpawnTheChosenCharacterSkateAndLevelsRival()
    {
        // Player 3 and level 5 should choose the prefabs at index 2 and 4 of each array.
        Scene.New(player: 3, level: 5);
        Player_Emitter riders = Scene.Add<Player_Emitter>("Player_Emitter");
        riders.player = Scene.Prefabs("Player", 10);
        Skate_Instantiate skates = Scene.Add<Skate_Instantiate>("Skate");
        skates.skate = Scene.Prefabs("Skate", 10);
        Challenger_Emitter rivals = Scene.Add<Challenger_Emitter>("Challenger_Emitter");
        rivals.transform.position = new Vector3(2, 0, 7);
        rivals.challenger = Scene.Prefabs("Challenger", 12);
        // Only the level 5 rival prefab is given a height, so the spawned rival's y shows which
        // prefab was used.
        rivals.challenger[4].transform.position = new Vector3(9, 1.5f, 9);
        Engine.Frame();
        GameObject rider = GameObject.Find("Player_Object_01");
        Assert.Equal("Player_03", rider.tag);
        Assert.Same(riders.transform, rider.transform.parent);
        Assert.Same(skates.transform, GameObject.Find("Skate_03(Clone)").transform.parent);
        GameObject rival = GameObject.Find("Challenger");
        Assert.Equal("Challenger_05", rival.tag);
        // The rival is expected to take the emitter's x and z but keep the prefab's height of 1.5.
        Assert.Equal(new Vector3(2, 1.5f, 7), rival.transform.position);
    }

    [Fact]
    public void TheCharactersCapTeeAndPantsGoOnMaterialSlotsFiveZeroAndSix()
    {
        Scene.New(player: 7);
        Player_Texture texture = Scene.Add<Player_Texture>("Player_07");
        Renderer renderer = texture.gameObject.AddComponent<Renderer>();
        // Seven fresh materials give slots 0 to 6, which covers the highest slot checked.
        renderer.materials = new Material[7];
        for (int slot = 0; slot < 7; slot++)
            renderer.materials[slot] = new Material();
        foreach (var field in typeof(Player_Texture).GetFields())
            field.SetValue(texture, new Texture { name = field.Name });
        Engine.Frame();
        Assert.Same(texture.cap_07, renderer.materials[5].mainTexture);
        Assert.Same(texture.tee_07, renderer.materials[0].mainTexture);
        // The pants texture checked is the one numbered 04, not 07 like the cap and tee.
        Assert.Same(texture.pants_04, renderer.materials[6].mainTexture);
    }

    [Fact]
    public void ASelectionReplacesThePreviousOne()
    {
        Scene.New();
        GameObject holder = new GameObject("Player_Object_Holder");
        // A second round adds new objects under the same clone names, and each time the newest one
        // must be the one that the fixed names find.
        for (int i = 1; i <= 2; i++)
        {
            Player_Moto_Selection moto = Scene.Add<Player_Moto_Selection>("Moto(Clone)");
            Player_Selection_SkateBoard board = Scene.Add<Player_Selection_SkateBoard>("Board(Clone)");
            Engine.Frame();
            Assert.Same(moto.gameObject, GameObject.Find("Player_Object_Selection"));
            Assert.Same(holder.transform, moto.transform.parent);
            Assert.Same(board.gameObject, GameObject.Find("Player_SkateBoard"));
        }
    }

    [Fact]
    public void PlayerObjectMovesUnderPlayer()
    {
        Scene.New();
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(1, 0, 5);
        Player_Object model = Scene.Add<Player_Object>("Model(Clone)");
        Engine.Frame();
        Assert.Same(model.gameObject, GameObject.Find("Player_Object"));
        Assert.Same(player.transform, model.transform.parent);
        player.transform.position = new Vector3(1, 0, 8);
        // The model starts at the origin, so the expected z of 3 is its starting 0 plus the
        // player's 3-unit move. It rides along with its parent rather than being placed onto the
        // player's position.
        Assert.Equal(3, model.transform.position.z, 3);
    }
}
