/*
 * Tests how RoleData.AddDress applies a look to a role. It checks which dress items end up worn
 * and in what order, the log lines that top and outfit produce, and the makeup categories that get
 * its three numbers.
 */
using Game;
using UnityEngine;
using Xunit;
using ZenmeNia;

public class RoleDataTests : GameTest
{
    [Fact]
    public void TheCurrentRoleWearsEachGivenPieceWithTwoSidedTopAndOutfit()
    {
        StartGame();
        CocoRoleEntity role = Get<CocoRoleControl>().GetOrCreateMainRole(Get<GameGlobalData>().GetRoleConfigID(GameRoleID.Coco), "Tallenor", false);
        // Gives the role a necklace first. It is missing from the expected items, so this look's
        // AddDress takes it off.
        role.Dress.AddDressItem("Tallenor_Necklace_2", set => { });
        RoleData look = new RoleData("Ava", "hair_1", "top_2", "bottom_3", "shoes_4", "outfit_5", 1, 2, 3, "", "Tallenor_Glasses_6", "", "");

        // Keeps the log position so that only lines written by AddDress are checked.
        int start = Log.Count;

        look.AddDress(role, GameRoleID.Tallenor);

        Assert.Equal(new[] { "hair_1", "bottom_3", "shoes_4", "top_2", "outfit_5", "Tallenor_Glasses_6" }, role.Dress.Items.ToArray());
        string twoSided = "Tallenor takes the two-sided materials of Tallenor";
        // From start+3 on, top and outfit are each followed by a two-sided materials line for the
        // role.
        Assert.Equal(new[] { "Tallenor wears top_2", twoSided, "Tallenor wears outfit_5", twoSided }, Log.GetRange(start + 3, 4).ToArray());
        Assert.Equal(1, role.Makeup[(CocoMakeupCategory)31]);
        Assert.Equal(2, role.Makeup[(CocoMakeupCategory)26]);
        Assert.Equal(3, role.Makeup[(CocoMakeupCategory)2]);
    }

    [Theory]
    [InlineData(GameRoleID.Tallenor, 31, 26, 2)]
    [InlineData(GameRoleID.Mark, 30, 27, 15)]
    public void EmptyOptionalPiecesComeOffByTheRolesHolderAndColoursGoToItsCategories(GameRoleID roleId, int skin, int hair, int eye)
    {
        // There is no StartGame here. The role is a bare component on a new GameObject.
        CocoRoleEntity role = new GameObject(roleId.ToString()).AddComponent<CocoRoleEntity>();
        foreach (string piece in new[] { "Hair_1", "Necklace_1", "Glasses_1", "Beards_1", "Moustache_1" })
            role.Dress.AddDressItem(roleId + "_" + piece, set => { });

        new RoleData("Sam", null, "", null, "", null, 4, 5, 6, "", null, "", null).AddDress(role, roleId);

        // Hair stays even though it is given as null, while the other four pieces worn beforehand
        // come off.
        Assert.Equal(new[] { roleId + "_Hair_1" }, role.Dress.Items.ToArray());
        Assert.Equal(3, role.Makeup.Count);
        Assert.Equal(4, role.Makeup[(CocoMakeupCategory)skin]);
        Assert.Equal(5, role.Makeup[(CocoMakeupCategory)hair]);
        Assert.Equal(6, role.Makeup[(CocoMakeupCategory)eye]);
    }
}
