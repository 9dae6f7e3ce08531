/*
 * Checks that StartGame leaves the Map scene active and a record manager whose parent object
 * carries a GameVideoModul.
 */
using Game;
using Sdk;
using UnityEngine;
using Xunit;
using ZenmeNia;

public class StartTests : GameTest
{
    [Fact]
    public void TheStartEntersTheMapWithTheRecordManagerBound()
    {
        StartGame();

        Assert.Equal("Map", Engine.ActiveScene);
        Assert.Equal(CocoSceneID.Map, Get<GameGlobalData>().CurSceneID);
        GameRecordManage recordManager = Get<GameRecordManage>();
        Assert.True(recordManager != null);
        Assert.True(recordManager.transform.parent.GetComponent<GameVideoModul>() != null);
    }
}
