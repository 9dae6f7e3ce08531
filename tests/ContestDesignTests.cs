/*
 * Plays the contest's design phase through the UI, the way a player would. The abstract
 * ContestTest base gives the shared steps. It enters the contest, taps or drags list items and
 * slots through the stub EventSystem, and buys store items. After each step it runs a fixed number
 * of frames so slides and flights can finish before the next check. Objects are found by their
 * scene names, so renaming a prefab child breaks these helpers. ContestDesignTests then checks
 * panel positions, how the move list is built, the order in which slots fill, locked slots and the
 * store, the Play preview, and the bonus slot.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

/// <summary>Plays the contest: the game started as the program starts it, the contest entered from the map.</summary>
public abstract class ContestTest : GameTest
{
    /// <summary>Enters the contest as the map's Contest button does and lets the design panels slide in.</summary>
    protected static void EnterContest()
    {
        Click("Contest");
        // Forty frames let the design panels finish their slide, and the position checks below
        // expect the final values.
        Engine.Frames(40);
    }

    /// <summary>
    /// List items are cloned from one prefab and told apart by a one-based index after the colon;
    /// Move(1) shows the first entry of the skills list.
    /// </summary>
    protected static GameObject Move(int n) { return Find("Skill_ItemParent(Clone):" + n); }

    /// <summary>Taps the nth move of the list and waits out its flight to the slot.</summary>
    protected static void TapMove(int n)
    {
        EventSystem.Click(Move(n), CocoMainController.UICamera);
        // Fifteen frames cover the move's flight to its slot; touch stays disabled until it lands.
        Engine.Frames(15);
    }

    protected static void Drag(GameObject target, Vector2 screenEnd)
    {
        // The drag runs over ten frames, one step each, and the extra 15 frames let drops,
        // slide-backs and scrolls settle.
        EventSystem.Drag(target, CocoMainController.UICamera, screenEnd, 10);
        Engine.Frames(15);
    }

    protected static Vector2 ScreenOf(string name) { return CocoMainController.UICamera.WorldToScreenPoint(Find(name).transform.position); }

    protected static bool Shown(string name, string child) { return Find(name).transform.Find(child).gameObject.activeSelf; }

    protected static Image SlotIcon(string slot) { return Find(slot).transform.Find("Icon").GetComponent<Image>(); }

    protected static float X(string name) { return Find(name).transform.localPosition.x; }

    protected static float Y(string name) { return Find(name).transform.localPosition.y; }

    /// <summary>
    /// Returns the key of the main dancer's current clip, or null when no clip is set.
    /// </summary>
    protected static string Playing() { CCAnimationData clip = Get<ContestData>().MyTeam.MainDancerControl.GetComponent<CocoRoleEntity>().Animation.CurClip; return clip == null ? null : clip.Key; }

    /// <summary>
    /// A greyed Play button is shown by a material on its icon; no material means it is active.
    /// </summary>
    protected static bool PlayIsGrey() { return Find("Play").transform.Find("Icon").GetComponent<Image>().material != null; }

    protected static void Buy(CocoStoreID id)
    {
        // Marking the purchase alone does not refresh the screen; the update signal makes slots
        // and locks redraw.
        Get<CocoStoreControl>().SetPurchased(id);
        Get<CocoStoreUpdateStateSignal>().Dispatch();
        Engine.Frames(15);
    }
}

public class ContestDesignTests : ContestTest
{
    [Fact]
    public void EnteringTheContestPutsTheRoleOnStageAndSlidesTheDesignIn()
    {
        StartGame();
        EnterContest();

        Assert.Equal("Stage", Get<ContestData>().MyTeam.MainDancerControl.transform.parent.name);
        Assert.Equal(new[] { -73f, 40f }, new[] { Y("Slots"), Y("Moves") });
        // Expected slid-in positions: Back and Music at x 64, Done at -75, and Pause parked off
        // screen at -200.
        Assert.Equal(new[] { 64f, -75f, 64f, -200f }, new[] { X("Back"), X("Done"), X("Music"), X("Pause") });
    }

    [Fact]
    public void AnotherStepSlidesTheDesignOutAndStopsThePreview()
    {
        StartGame();
        EnterContest();
        for (int i = 1; i <= 4; i++)
            TapMove(i);
        Click("Play");
        Engine.Frames(30);

        // The next contest step is dispatched directly, and 150 frames let the design panels slide
        // out.
        Get<ContestStepControlSignal>().Dispatch(ContestStep.PlayDance);
        Engine.Frames(150);

        Assert.Equal(new[] { 84f, -200f }, new[] { Y("Slots"), Y("Moves") });
        Assert.Equal(new[] { -200f, 200f, -200f }, new[] { X("Back"), X("Done"), X("Music") });
        // Slot1's preview fill is reset to 0 when the design leaves.
        Assert.Equal(0, Find("Slot1").transform.Find("Fill").GetComponent<Image>().fillAmount);
        Assert.Equal("dance_01", Playing());
    }

    [Fact]
    public void LeavingTheContestHandsTheRoleBack()
    {
        StartGame();
        EnterContest();
        CocoRoleEntity role = Get<ContestData>().MyTeam.MainDancerControl.GetComponent<CocoRoleEntity>();

        // The key counts from the next frame, and three frames allow the scene change to Map.
        Input.PressKey(KeyCode.Escape);
        Engine.Frames(3);

        Assert.Equal("Map", Engine.ActiveScene);
        Assert.True(role != null);
        Assert.Equal("GirlRoot", role.transform.parent.name);
        // The team list is emptied and the contest component removed, while the role object itself
        // lives on under GirlRoot.
        Assert.Empty(Get<ContestData>().MyTeam);
        Assert.Null(role.GetComponent<ContestDancerControl>());
    }

    [Fact]
    public void AfterTheFirstTimeFlowTheBackButtonLeavesForTheMap()
    {
        StartGame();
        // MissionID 5 stands for having passed the first-time flow, which unlocks the Back button.
        Get<GameRecordStateModel>().MissionID = 5;
        EnterContest();

        Click("BackIcon");
        Engine.Frames(3);

        Assert.Equal("Map", Engine.ActiveScene);
    }

    [Fact]
    public void TheMoveListIsTheGirlsWithTheFirstTipAndNoWayBack()
    {
        StartGame();
        EnterContest();

        List<GameSkillsData> girl = Get<ContestGlobalData>().GameSkillsConfigDatas_Girl;
        Assert.Equal(girl.Count, Find("Content").transform.childCount);
        for (int i = 0; i < girl.Count; i++)
            Assert.Equal(girl[i].IconPath, Move(i + 1).transform.Find("Icon").GetComponent<Image>().sprite.name);
        Assert.True(Shown("Skill_ItemParent(Clone):1", "Tip"));
        Assert.False(Shown("Skill_ItemParent(Clone):2", "Tip"));
        Assert.False(Shown("Back", "BackIcon") || Shown("Back", "BackTip"));
    }

    [Fact]
    public void ABoyAfterTheFirstTimeFlowGetsTheBoysListOnceWithoutTipAndTheBackButton()
    {
        StartGame();
        Get<GameGlobalData>().CurGameRoleId = GameRoleID.Mark;
        Get<GameRecordStateModel>().ShowCompleteTimes = 1;
        Get<GameRecordStateModel>().MissionID = 5;
        EnterContest();
        // Calling Init a second time checks that the list is not built twice: the child count must
        // still equal the number of boy moves.
        Find("DanceDesign").GetComponent<GameDanceSelectDanceUIControl>().Init();
        Engine.Frames(1);

        List<GameSkillsData> boy = Get<ContestGlobalData>().GameSkillsConfigDatas_Boy;
        Assert.Equal(boy.Count, Find("Content").transform.childCount);
        Assert.Equal(boy[0].IconPath, Move(1).transform.Find("Icon").GetComponent<Image>().sprite.name);
        Assert.False(Shown("Skill_ItemParent(Clone):1", "Tip"));
        Assert.True(Shown("Back", "BackIcon"));
        Assert.False(Shown("Back", "BackTip"));
    }

    [Fact]
    public void TappingAMoveFillsTheFirstEmptySlot()
    {
        StartGame();
        EnterContest();

        EventSystem.Click(Move(1), CocoMainController.UICamera);
        // Touch is disabled while the tapped move flies to its slot, so a second tap cannot land
        // in the meantime.
        Assert.False(CocoMainController.Instance.TouchEnable);
        Engine.Frames(15);

        Assert.True(CocoMainController.Instance.TouchEnable);
        Assert.Equal("icon/girl/dance_01", SlotIcon("Slot1").sprite.name);
        Assert.True(Shown("Slot1", "Tip"));
        float tip = Move(1).transform.Find("IconTip").GetComponent<Image>().fillAmount;
        // The first move's tip icon is partly filled, between 0.8 and 0.99.
        Assert.InRange(tip, 0.8f, 0.99f);
        Assert.Contains("move_dance_01", GameCenterData.Instance.Achievements);
        Assert.True(PlayIsGrey());
        // Next only appears once all required slots are filled; one filled slot is not enough.
        Assert.Null(Host.Find("Next"));

        for (int i = 2; i <= 4; i++)
            TapMove(i);
        Assert.False(Shown("Slot1", "Tip"));
        Assert.True(Shown("Slot4", "Tip"));
        Assert.False(PlayIsGrey());
        Assert.NotNull(Host.Find("Next"));
    }

    [Fact]
    public void TapsFillInSlotOrderAndOnlyUnlockedCommonSlotsMustBeFilled()
    {
        StartGame();
        EnterContest();
        for (int i = 1; i <= 3; i++)
            TapMove(i);
        // (960, 540) is the middle of the default 1920x1080 screen, away from any slot, so
        // dropping Slot2 there empties it. The next tap then fills that gap rather than Slot5.
        Drag(Find("Slot2"), new Vector2(960, 540));
        TapMove(5);
        Assert.Equal("icon/girl/dance_05", SlotIcon("Slot2").sprite.name);

        TapMove(4);
        Assert.False(PlayIsGrey());

        // Buying UltimateDance unlocks the locked slot, which now must be filled too, so Play
        // greys again and Next goes away.
        Buy(CocoStoreID.UltimateDance);
        Assert.True(PlayIsGrey());
        Assert.Null(Host.Find("Next"));

        // Move 6 goes to the bonus slot, which comes after the four common ones, and move 7 to the
        // now-open LockedSlot; with every slot full, Play is active again.
        TapMove(6);
        TapMove(7);
        Assert.Equal("icon/girl/dance_07", SlotIcon("LockedSlot").sprite.name);
        Assert.False(PlayIsGrey());

        TapMove(8);
        // With no slot left, move 8 is placed nowhere and opens no popup.
        Assert.DoesNotContain(Find("Slots").GetComponentsInChildren<Image>(), image => image.sprite != null && image.sprite.name == "icon/girl/dance_08");
        Assert.Empty(CocoMainController.Instance.Popups);
    }

    [Fact]
    public void DraggingAMoveScrollsTheListOrDropsItOnASlot()
    {
        StartGame();
        EnterContest();
        Vector2 start = ScreenOf("Skill_ItemParent(Clone):1");

        Drag(Move(1), new Vector2(start.x - 300, start.y));
        // A sideways drag that misses every slot scrolls the list; 300 pixels to the left move
        // Content past -700.
        Assert.True(X("Content") < -700);

        Drag(Move(1), ScreenOf("Slot1"));
        Assert.Equal("icon/girl/dance_01", SlotIcon("Slot1").sprite.name);
        // A dropped move stays in the list; only its icon goes into the slot.
        Assert.Equal("Content", Move(1).transform.parent.name);

        Drag(Move(2), new Vector2(960, 540));
        Assert.Equal("Content", Move(2).transform.parent.name);
        Assert.False(SlotIcon("Slot2").gameObject.activeSelf);
    }

    [Fact]
    public void AMoveDroppedOnALockedSlotGoesBackUnused()
    {
        StartGame();
        EnterContest();

        Drag(Move(1), ScreenOf("LockedSlot"));

        Assert.Equal("Content", Move(1).transform.parent.name);
        Assert.False(SlotIcon("LockedSlot").gameObject.activeSelf);
        Assert.Empty(CocoMainController.Instance.Popups);
    }

    [Fact]
    public void AFilledSlotsIconSlidesBackNearbyAndEmptiesElsewhere()
    {
        StartGame();
        EnterContest();
        for (int i = 1; i <= 4; i++)
            TapMove(i);

        Vector2 slot = ScreenOf("Slot1");
        // A drop 50 pixels from the slot counts as nearby, so the icon returns to the slot's
        // origin and stays shown.
        Drag(Find("Slot1"), new Vector2(slot.x + 50, slot.y + 50));
        Assert.Equal("Slot1", SlotIcon("Slot1").transform.parent.name);
        Assert.Equal(Vector3.zero, SlotIcon("Slot1").transform.localPosition);
        Assert.True(SlotIcon("Slot1").gameObject.activeSelf);

        // Dropped far away, the icon is hidden and put back at the slot's origin, which leaves a
        // required slot empty again.
        Drag(Find("Slot1"), new Vector2(960, 540));
        Assert.False(SlotIcon("Slot1").gameObject.activeSelf);
        Assert.Equal(Vector3.zero, SlotIcon("Slot1").transform.localPosition);
        Assert.True(PlayIsGrey());
        Assert.Null(Host.Find("Next"));
    }

    [Fact]
    public void LockedSlotsAndMovesOpenTheStoreUntilUltimateDanceIsBought()
    {
        StartGame();
        EnterContest();
        Assert.True(Shown("LockedSlot", "Lock") && Shown("LockedSlot", "FillMask"));

        Click("LockedSlot");
        // Clicking the locked slot, clicking locked move 9 and dragging move 9 each open a store
        // popup: three in all, with nothing placed.
        Assert.Equal("MiniStore_UltimateDance", CocoMainController.Instance.Popups[0].name);
        Click("Skill_ItemParent(Clone):9");
        Drag(Move(9), ScreenOf("Slot1"));
        Assert.Equal(3, CocoMainController.Instance.Popups.Count);
        Assert.Equal("Content", Move(9).transform.parent.name);
        Assert.False(SlotIcon("Slot1").gameObject.activeSelf);

        Buy(CocoStoreID.UltimateDance);

        Assert.False(Shown("LockedSlot", "Lock") || Shown("LockedSlot", "FillMask"));
        Assert.False(Shown("Skill_ItemParent(Clone):9", "Lock"));
        // After the purchase, Slot1 shows move 9's icon, which the test expects even though the
        // earlier drop was refused.
        Assert.Equal("icon/girl/dance_09_01", SlotIcon("Slot1").sprite.name);
    }

    [Fact]
    public void AMoveFlownToALockedSlotOpensTheStoreAndIsNotKept()
    {
        StartGame();
        EnterContest();
        // Five taps fill the four common slots and then the bonus slot, so the sixth flies to the
        // still-locked slot.
        for (int i = 1; i <= 5; i++)
            TapMove(i);

        TapMove(6);

        Assert.Equal("MiniStore_UltimateDance", CocoMainController.Instance.Popups[0].name);
        Assert.False(SlotIcon("LockedSlot").gameObject.activeSelf);
        Assert.False(Shown("LockedSlot", "Tip"));
    }

    [Fact]
    public void ThePlayButtonPreviewsTheFilledSlotsInOrder()
    {
        StartGame();
        EnterContest();
        for (int i = 1; i <= 4; i++)
            TapMove(i);

        Click("Play");
        Assert.Equal("dance_01", Playing());
        // Worked timing: 60 frames in, Slot1 is about half filled, so the first move lasts about
        // 120 frames. By frame 125 the second move plays and Slot1 is full.
        Engine.Frames(60);
        Assert.InRange(Find("Slot1").transform.Find("Fill").GetComponent<Image>().fillAmount, 0.45f, 0.55f);
        Engine.Frames(65);
        Assert.Equal("dance_02", Playing());
        Assert.Equal(1, Find("Slot1").transform.Find("Fill").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void AGreyPlayButtonPlaysNothing()
    {
        StartGame();
        EnterContest();
        // One filled slot leaves Play grey, so the click must keep the idle clip running.
        TapMove(1);
        string idle = Playing();

        Click("Play");
        Engine.Frames(10);

        Assert.Equal(idle, Playing());
    }

    [Fact]
    public void FillingTheBonusSlotReleasesTheBonusOnce()
    {
        StartGame();
        EnterContest();
        List<Vector3> bonuses = new List<Vector3>();
        // Each bonus release adds the position it was sent with to this list.
        Get<GenerateBounsSingal>().AddListener(bonuses.Add);
        Vector3 bonusPos = Find("Bonus").transform.position;
        for (int i = 1; i <= 5; i++)
            TapMove(i);

        Assert.False(Shown("BonusSlot", "BonusTip") || Shown("BonusSlot", "Bonus"));
        Assert.True(Shown("BonusSlot", "Effect"));
        // Filling the bonus slot releases exactly one bonus, at the Bonus object's world position.
        Assert.Equal(new[] { bonusPos }, bonuses);

        // Emptying the bonus slot brings its tip back, and refilling it with move 6 must not
        // release a second bonus.
        Drag(Find("BonusSlot"), new Vector2(960, 540));
        Assert.True(Shown("BonusSlot", "BonusTip"));
        Assert.False(Shown("BonusSlot", "Effect"));
        TapMove(6);
        Assert.Single(bonuses);
    }

    [Fact]
    public void ALockedBonusSlotHidesItsBonusAndTheFirstTimeFlowShowsItsEffect()
    {
        StartGame();
        EnterContest();

        // The slot is locked before the first-time-flow signal, so the effect must show even
        // though the bonus is hidden.
        Find("BonusSlot").GetComponent<SelectSkillBonusButton>().IsLock = true;
        Get<FTUEShowEffectSignal>().Dispatch();

        Assert.True(Shown("BonusSlot", "Lock"));
        Assert.False(Shown("BonusSlot", "Bonus"));
        Assert.True(Shown("BonusSlot", "Effect"));
    }
}
