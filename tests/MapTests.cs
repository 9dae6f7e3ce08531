/*
 * Drives the map scene through taps, clicks and the back key, then checks role placement,
 * animation clips, popups, tutorial hands and scene locks. Tests that need an earlier run write a
 * model's JSON into the data folder for that test before StartGame, so the game loads it on start;
 * a fresh model read afterwards shows what was saved. Time moves forward in frames with
 * Engine.Frames. Most transitions are checked after 31 frames, one is also checked midway at 10,
 * and the idle clips after 250.
 */
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

/// <summary>The map scene: what a player does on it, one test each, then the rules they rest on.</summary>
public class MapTests : GameTest
{
    /// <summary>Saved state of an earlier run: a model's JSON in the data folder.</summary>
    void Saved(string model, string json)
    {
        // The folder is created first so the file can be written before the game has run. The file
        // name is the model's name plus .json.
        Directory.CreateDirectory(DataPath);
        File.WriteAllText(Path.Combine(DataPath, model + ".json"), json);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Positions and scales come from float math, so they are compared within a distance of
        // 0.001 rather than exactly.
        Assert.True(Vector3.Distance(expected, actual) < 0.001f, "expected " + expected + " but was " + actual);
    }

    static CocoRoleEntity Role(string name) { return Find(name).GetComponent<CocoRoleEntity>(); }

    static Camera MainCamera { get { return Find("MainCamera").GetComponent<Camera>(); } }

    static string Sprite(string name) { return Find(name).GetComponent<Image>().sprite.name; }

    /// <summary>
    /// Host.Find only finds active objects, so this reads as whether something is shown. Unlike
    /// Find, it does not fail the test when the object is absent.
    /// </summary>
    static bool Shown(string name) { return Host.Find(name) != null; }

    /// <summary>
    /// Gives the name of the most recently opened popup, or null when none is open.
    /// </summary>
    static string TopPopup { get { return CocoMainController.Instance.Popups.LastOrDefault()?.name; } }

    /// <summary>A tap a little above the role's feet, through the main camera.</summary>
    static void TapOn(Transform target, Camera camera, float up)
    {
        // The height is added to the target before projecting, which puts the tap above the feet;
        // two frames let the input be handled.
        Input.Tap(camera.WorldToScreenPoint(target.position + new Vector3(0, up, 0)));
        Engine.Frames(2);
    }

    static void PressBack()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Frames(2);
    }

    [Fact]
    public void EnteringTheMapPutsTheGirlInFrontTheBoyBehindBothOnIdleClips()
    {
        StartGame();

        // With no saved state the girl is the current role. She sits under GirlRoot at scale 2.5
        // in front, the boy sits under BoyRoot at 1.3, and only the current role's animation plays
        // sound.
        CocoRoleEntity girl = Role("Tallenor"), boy = Role("Mark");
        Assert.Equal("GirlRoot", girl.transform.parent.name);
        Near(new Vector3(-0.02f, -2.38f, 0), girl.transform.localPosition);
        Near(Vector3.one * 2.5f, girl.transform.localScale);
        Assert.Equal("BoyRoot", boy.transform.parent.name);
        Near(new Vector3(0.11f, -0.8f, 0), boy.transform.localPosition);
        Near(Vector3.one * 1.3f, boy.transform.localScale);
        Assert.Same(AnimationConfig.MAP_CHOOSE, girl.Animation.CurClip);
        Assert.Same(AnimationConfig.MAP_STAND_B, boy.Animation.CurClip);
        Assert.True(girl.Animation.SoundEnable);
        Assert.False(boy.Animation.SoundEnable);
        Assert.Equal("RoleImage", Sprite("Head"));
        Assert.Equal("map_head_Mark", Sprite("MapSwitchRole"));
        Assert.False(Shown("ScorePanel"));
        Assert.False(Shown("HeadHint"));

        // After 250 frames both roles have moved on to their next idle clips.
        Engine.Frames(250);
        Assert.Same(AnimationConfig.MAP_STANDBY, girl.Animation.CurClip);
        Assert.Same(AnimationConfig.MAP_CHOOSE_B, boy.Animation.CurClip);
    }

    [Fact]
    public void TheBoyAsCurrentRoleStandsInFrontAndTheGirlBehind()
    {
        // A saved current role of Mark, written as the enum's integer value, flips the layout. The
        // boy stands in front at scale 2, the girl behind at 1.1, and the background and start
        // side move to the other side.
        Saved("GameRoleStateModel", "{\"curGameRoleId\":" + (int)GameRoleID.Mark + "}");
        StartGame();

        CocoRoleEntity girl = Role("Tallenor"), boy = Role("Mark");
        Near(new Vector3(0.1f, -2.09f, 0), boy.transform.localPosition);
        Near(Vector3.one * 2f, boy.transform.localScale);
        Near(new Vector3(-0.11f, -0.76f, 0), girl.transform.localPosition);
        Near(Vector3.one * 1.1f, girl.transform.localScale);
        Assert.Same(AnimationConfig.MAP_STAND_B, boy.Animation.CurClip);
        Assert.Same(AnimationConfig.MAP_CHOOSE, girl.Animation.CurClip);
        Assert.True(boy.Animation.SoundEnable);
        Assert.False(girl.Animation.SoundEnable);
        Assert.Equal(-2f, Find("Background").transform.localPosition.x);
        Assert.Equal(154f, Find("StartSide").transform.localPosition.x);
    }

    [Fact]
    public void AfterACompletedContestTheScoreAndTheWinnersCrownShow()
    {
        // With 3 girl fans and 1 boy fan, the bars fill 3/4 = 0.75 and 1/4 = 0.25. The girl's
        // saved win shows only her crown, and the saved HintMap flag shows the head hint.
        Saved("GameRecordStateModel", "{\"ShowCompleteTimes\":1,\"LastContesGirltWin\":true,\"GirlFans\":3,\"BoyFans\":1,\"HintMap\":true,\"MissionID\":7}");
        StartGame();

        Assert.True(Shown("ScorePanel"));
        Assert.True(Shown("GirlCrown"));
        Assert.False(Shown("BoyCrown"));
        Assert.Equal(0.75f, Find("GirlBar").GetComponent<Image>().fillAmount);
        Assert.Equal(0.25f, Find("BoyBar").GetComponent<Image>().fillAmount);
        Assert.True(Shown("HeadHint"));
    }

    [Fact]
    public void ANewPlayersFirstMapTutorialPutsTheHandOnTheContestButton()
    {
        StartGame();

        // With no saved record, the mission is set to 1 and the hand points at Contest; clicking
        // Contest hides the hand.
        Assert.Equal(1, Get<GameRecordStateModel>().MissionID);
        Assert.True(Shown("Hand"));
        Near(Find("Contest").transform.position, Find("Hand").transform.position);
        Assert.False(Shown("Video"));

        Click("Contest");
        Assert.False(Shown("Hand"));
    }

    [Theory]
    [InlineData(5, -4, "Head", false)]
    [InlineData(6, -6, "MapSwitchRole", true)]
    [InlineData(10, -9, null, true)]
    [InlineData(7, 7, null, true)]
    [InlineData(-5, -5, null, true)]
    [InlineData(-4, -4, null, false)]
    public void TheMissionChoosesTheMapTutorialAndTheVideoButton(int savedMission, int mission, string handOn, bool video)
    {
        // Each case saves a mission id and checks what it becomes, both live and saved. 5 becomes
        // -4 with the hand on Head, 6 becomes -6 with the hand on the switch button, and 10
        // becomes -9 and opens the challenge popup. 7, -5 and -4 stay as they are with no hand.
        // The video button shows except where the result is -4.
        Saved("GameRecordStateModel", "{\"MissionID\":" + savedMission + "}");
        StartGame();

        Assert.Equal(mission, Get<GameRecordStateModel>().MissionID);
        Assert.Equal(mission, new GameRecordStateModel().MissionID);
        Assert.Equal(handOn != null, Shown("Hand"));
        if (handOn != null)
            Near(Find(handOn).transform.position, Find("Hand").transform.position);
        // The head hint shows only in the case where the hand points at Head.
        Assert.Equal(handOn == "Head", Get<GameRecordStateModel>().HintMap && Shown("HeadHint"));
        Assert.Equal(mission == -9, TopPopup == "ChallengePopup");
        Assert.Equal(video, Shown("Video"));
    }

    [Fact]
    public void AfterATrophyTheProfileOpensOnceWithItsTrophyAnimation()
    {
        StartGame();
        // Setting the trophy flag and entering the map again opens the profile with its trophy
        // animation and clears the flag. A later Head click then opens the profile without the
        // animation.
        Get<GameGlobalData>().GetTrophySign = true;
        CocoMainController.EnterScene(CocoSceneID.Map);
        Engine.Frames(2);

        Assert.Equal("ProfilePopup", TopPopup);
        Assert.True(Shown("TrophyAnim"));
        Assert.False(Get<GameGlobalData>().GetTrophySign);
        CocoMainController.Instance.CloseTopPopup();

        Click("Head");
        Engine.Frames(1);
        Assert.Equal("ProfilePopup", TopPopup);
        Assert.False(Shown("TrophyAnim"));
    }

    [Fact]
    public void SwitchingToTheBoyPutsHimInFrontAndLeavingTheMapDestroysTheGirl()
    {
        // The saved totals are 5 girl and 2 boy fans. Switching to the boy swaps them to 2 and 5
        // and clears the bonus count and items.
        Saved("GameRecordStateModel", "{\"GirlFans\":5,\"BoyFans\":2,\"BounsCount\":3,\"BounsItemList\":[\"a\"],\"MissionID\":7}");
        StartGame();

        Click("MapSwitchRole");
        // The confirm click closes the popup at once; the roles then take 31 frames to change
        // places.
        Click("SwitchRole");
        Assert.Empty(CocoMainController.Instance.Popups);
        Engine.Frames(31);

        Assert.Equal(GameRoleID.Mark, new GameRoleStateModel().curGameRoleId);
        GameRecordStateModel record = new GameRecordStateModel();
        Assert.Equal(2, record.GirlFans);
        Assert.Equal(5, record.BoyFans);
        Assert.Equal(0, record.BounsCount);
        Assert.Empty(record.BounsItemList);
        CocoRoleEntity boy = Role("Mark"), girl = Role("Tallenor");
        Near(new Vector3(0.1f, -2.09f, 0), boy.transform.localPosition);
        Near(Vector3.one * 2f, boy.transform.localScale);
        Near(Vector3.one * 1.1f, girl.transform.localScale);
        Assert.True(boy.Animation.SoundEnable);
        Assert.False(girl.Animation.SoundEnable);
        Assert.Equal(-2f, Find("Background").transform.localPosition.x);
        Assert.Equal(154f, Find("StartSide").transform.localPosition.x);
        Assert.Equal("map_head_Tallenor", Sprite("MapSwitchRole"));

        // Leaving for the contest keeps only the current role: the girl's object is gone and the
        // boy's remains.
        Click("Contest");
        Engine.Frames(1);
        Assert.Null(Host.Find("Tallenor"));
        Assert.True(Host.Find("Mark") != null);
    }

    [Fact]
    public void SwitchingTwiceBringsTheGirlBackToTheFrontAndTheSwitchIsKeptForTheNextRun()
    {
        // The first switch swaps the saved 3 and 1, so the girl bar drops to 1/4 = 0.25; the
        // second switch swaps them back to 0.75.
        Saved("GameRecordStateModel", "{\"ShowCompleteTimes\":1,\"GirlFans\":3,\"BoyFans\":1,\"MissionID\":7}");
        StartGame();
        Click("MapSwitchRole");
        Click("SwitchRole");
        Engine.Frames(31);
        Assert.Equal(0.25f, Find("GirlBar").GetComponent<Image>().fillAmount);

        Click("MapSwitchRole");
        Click("SwitchRole");
        Engine.Frames(31);
        Assert.Equal(0.75f, Find("GirlBar").GetComponent<Image>().fillAmount);
        Near(Vector3.one * 2.5f, Role("Tallenor").transform.localScale);
        Near(Vector3.one * 1.3f, Role("Mark").transform.localScale);
        Assert.Equal(2f, Find("Background").transform.localPosition.x);

        // A third switch is confirmed and the game started again without waiting any frames. The
        // boy showing in front at scale 2 means the choice was saved at once.
        Click("MapSwitchRole");
        Click("SwitchRole");
        StartGame();
        Near(Vector3.one * 2f, Role("Mark").transform.localScale);
        Assert.Equal("BoyRoot", Role("Mark").transform.parent.name);
    }

    [Fact]
    public void TappingTheFrontRoleOpensItsDetailView()
    {
        StartGame();

        // Tapping two units above the front girl opens her detail view after 31 frames: the
        // background moves to x 4, the top panel shows and the base panel hides.
        TapOn(Role("Tallenor").transform, MainCamera, 2);
        Engine.Frames(31);

        Assert.Equal(4f, Find("Background").transform.localPosition.x);
        Assert.True(Shown("Top"));
        Assert.False(Shown("Base"));
        Assert.Equal("RoleImage", Sprite("RolePicture"));
    }

    [Fact]
    public void TappingTheBackRoleOrAButtonOverTheFrontRoleDoesNothing()
    {
        StartGame();

        // A tap one unit above the boy behind leaves the map view as it was, and so does the tap
        // on the Role button below, with the background staying at x 2.
        TapOn(Role("Mark").transform, MainCamera, 1);
        // The Role button lies over the girl's feet.
        TapOn(Find("Role").transform, CocoMainController.UICamera, 0);
        Engine.Frames(31);

        Assert.Equal(2f, Find("Background").transform.localPosition.x);
        Assert.False(Shown("Top"));
        Assert.True(Shown("Base"));
    }

    [Fact]
    public void TappingTheBoyInFrontOpensHisDetailViewAtTheLeftEnd()
    {
        Saved("GameRoleStateModel", "{\"curGameRoleId\":" + (int)GameRoleID.Mark + "}");
        StartGame();

        // With the boy as current role, a tap on the girl behind does nothing, while tapping the
        // boy moves the background to the left end at x -4.
        TapOn(Role("Tallenor").transform, MainCamera, 1);
        Assert.False(Shown("Top"));
        TapOn(Role("Mark").transform, MainCamera, 2);
        Engine.Frames(31);

        Assert.Equal(-4f, Find("Background").transform.localPosition.x);
        Assert.True(Shown("Top"));
    }

    [Fact]
    public void TheRoleButtonOpensTheDetailViewAndCloseRoleGoesBack()
    {
        StartGame();

        // The base panel hides at once. After 10 frames the camera depth is still 3 and the top
        // panel is hidden; by 31 frames the depth is 10, the top panel shows and the girl has
        // moved back at scale 1.3.
        Click("Role");
        Assert.False(Shown("Base"));
        Engine.Frames(10);
        Assert.Equal(3f, MainCamera.depth);
        Assert.False(Shown("Top"));
        Engine.Frames(21);
        Assert.Equal(10f, MainCamera.depth);
        Assert.True(Shown("Top"));
        Near(new Vector3(-0.11f, -0.78f, 0), Role("Tallenor").transform.localPosition);
        Near(Vector3.one * 1.3f, Role("Tallenor").transform.localScale);

        // Closing reverses this: the top panel hides at once, and after 31 frames the depth, the
        // base panel, the background and the girl's front position and 2.5 scale return.
        Click("CloseRole");
        Assert.False(Shown("Top"));
        Engine.Frames(31);
        Assert.Equal(3f, MainCamera.depth);
        Assert.True(Shown("Base"));
        Assert.Equal(2f, Find("Background").transform.localPosition.x);
        Near(new Vector3(-0.02f, -2.38f, 0), Role("Tallenor").transform.localPosition);
        Near(Vector3.one * 2.5f, Role("Tallenor").transform.localScale);
    }

    [Theory]
    [InlineData("MapSwitchRole", "SwitchRolePopup")]
    [InlineData("Head", "ProfilePopup")]
    [InlineData("Video", "Map_Video")]
    [InlineData("Store", "MainStore")]
    [InlineData("Trophy", "TrophyPopup")]
    [InlineData("Rank", null)]
    public void AMapButtonOpensItsPopup(string button, string popup)
    {
        // The saved mission 7 leaves no tutorial hand on the map. Each click opens its popup
        // without leaving the map, and Rank opens none.
        Saved("GameRecordStateModel", "{\"MissionID\":7}");
        StartGame();

        Click(button);

        Assert.Equal(popup, TopPopup);
        Assert.Equal("Map", Engine.ActiveScene);
    }

    [Fact]
    public void TheContestButtonEntersTheContest()
    {
        StartGame();

        // The Contest button's lock child is inactive, so a click enters the contest scene and the
        // global data records it as the current scene.
        Assert.False(Find("Contest").transform.Find("Lock").gameObject.activeSelf);
        Click("Contest");
        Engine.Frames(1);

        Assert.Equal("Contest", Engine.ActiveScene);
        Assert.Equal(CocoSceneID.Contest, Get<GameGlobalData>().CurSceneID);
    }

    [Theory]
    [InlineData("Spa")]
    [InlineData("Clinic")]
    public void ALockedSceneOpensTheStoreInstead(string scene)
    {
        StartGame();

        // A click on a locked scene opens MainStore instead. The map stays active and no Enter
        // scene line is logged for that scene.
        Assert.True(Find(scene).transform.Find("Lock").gameObject.activeSelf);
        Click(scene);
        Engine.Frames(1);

        Assert.Equal("MainStore", TopPopup);
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.DoesNotContain(Log, line => line.StartsWith("Enter scene: " + scene));
    }

    [Fact]
    public void TheBackKeyClosesTheDetailViewAndOnTheMapViewStaysOnTheMap()
    {
        StartGame();
        Click("Role");
        Engine.Frames(31);

        // The first back press closes the detail view the way CloseRole does. Clearing the log
        // first shows that a second press on the map view neither changes scene nor logs an Enter
        // scene line.
        PressBack();
        Assert.False(Shown("Top"));
        Engine.Frames(31);
        Assert.True(Shown("Base"));
        Assert.Equal(3f, MainCamera.depth);

        Log.Clear();
        PressBack();
        Engine.Frames(1);
        Assert.Equal("Map", Engine.ActiveScene);
        Assert.DoesNotContain(Log, line => line.StartsWith("Enter scene"));
    }

    [Fact]
    public void ClosingTheMainStoreRefreshesTheSceneLocks()
    {
        StartGame();
        // Buying Spa while the trophy popup is open and then closing that popup leaves the lock in
        // place. Only closing the main store refreshes the locks, opening Spa while Clinic stays
        // locked.
        Click("Trophy");
        Get<CocoStoreControl>().SetPurchased(CocoStoreID.Spa);
        CocoMainController.Instance.CloseTopPopup();
        Assert.True(Find("Spa").transform.Find("Lock").gameObject.activeSelf);

        Click("Store");
        CocoMainController.Instance.CloseTopPopup();

        Assert.False(Find("Spa").transform.Find("Lock").gameObject.activeSelf);
        Assert.True(Find("Clinic").transform.Find("Lock").gameObject.activeSelf);
    }
}
