/*
 * Checks the game-wide data object taken from the shared root. The tests cover role switching and
 * its effect on saved records, role genders and config ids, makeup records for each role, fan
 * counts, the tutorial and scene-lock rules, and the strings built for analytics. Each test reads
 * live objects through Get, then checks what was saved by constructing a fresh GameRoleStateModel
 * or GameRecordStateModel. Only the two role-record tests start the game first; the rest work on
 * objects obtained without a running map.
 */
using Com.Game.Data;
using Game;
using UnityEngine;
using Xunit;
using ZenmeNia;

public class GlobalDataTests : GameTest
{
    /// <summary>
    /// Builds a new model on each call, so its contents show what has been saved rather than the
    /// live instance.
    /// </summary>
    static GameRoleStateModel Saved() { return new GameRoleStateModel(); }

    /// <summary>
    /// Looks up the saved index of one category in the first role record and returns -1 when no
    /// entry has that category, so a removed item can be told apart from an index of 0.
    /// </summary>
    static int SavedIndex(CocoMakeupCategory category)
    {
        GameCharacterMakeupData found = Saved().roleDB[0].makeupData.Find(m => m.m_CurMakeupCategory == category);
        return found == null ? -1 : found.m_Index;
    }

    [Fact]
    public void ChangingTheRoleSavesItResetsTheBonusAndSwapsTheFans()
    {
        GameGlobalData data = Get<GameGlobalData>();
        GameRecordStateModel record = Get<GameRecordStateModel>();
        // The record starts with 7 girl fans, a bonus count of 2 and one bonus item; choosing Coco
        // must leave all three untouched.
        record.GirlFans = 7;
        record.BounsCount = 2;
        record.BounsItemList.Add("star");

        data.CurGameRoleId = GameRoleID.Coco;
        Assert.Equal(7, record.GirlFans);
        Assert.Equal(2, record.BounsCount);

        // Switching to Mark saves the role id and clears the bonus count and list. It also swaps
        // the saved totals: girl fans 7 become boy fans 7 and girl fans drop to 0.
        data.CurGameRoleId = GameRoleID.Mark;
        Assert.Equal(GameRoleID.Mark, Saved().curGameRoleId);
        Assert.False(data.CurRoleIsGirl);
        Assert.Equal(0, record.BounsCount);
        Assert.Empty(record.BounsItemList);
        GameRecordStateModel savedRecord = new GameRecordStateModel();
        Assert.Equal(0, savedRecord.GirlFans);
        Assert.Equal(7, savedRecord.BoyFans);
        Assert.Empty(savedRecord.BounsItemList);

        // A role of the same gender keeps the totals where they are.
        data.CurGameRoleId = GameRoleID.Judgment;
        Assert.Equal(7, new GameRecordStateModel().BoyFans);
    }

    [Theory]
    [InlineData(GameRoleID.Teacher, RoleGender.Female)]
    [InlineData(GameRoleID.GirlOther, RoleGender.Female)]
    [InlineData(GameRoleID.Judgment, RoleGender.Male)]
    public void GenderFollowsTheIdOrder(GameRoleID roleId, RoleGender gender)
    {
        // These three cases pin Teacher and GirlOther as female and Judgment as male.
        Assert.Equal(gender, Get<GameGlobalData>().GetRoleConfigSex(roleId));
    }

    [Fact]
    public void TheFiveRolesHaveConfigIdsAndOthersLogAnError()
    {
        GameGlobalData data = Get<GameGlobalData>();
        // Of the five ids, only Coco has a config id that differs from its enum name; the rest map
        // to their own name.
        foreach (GameRoleID id in new[] { GameRoleID.Coco, GameRoleID.Mark, GameRoleID.Teacher, GameRoleID.Judgment, GameRoleID.IntroMan })
            Assert.Equal(id == GameRoleID.Coco ? "Tallenor" : id.ToString(), data.GetRoleConfigID(id));
        Assert.DoesNotContain(Log, m => m.Contains("NOT configured"));

        // An id outside the five returns null and logs its name in brackets followed by NOT
        // configured. The check above shows that the five log no such line.
        Assert.Null(data.GetRoleConfigID(GameRoleID.GirlOther));
        Assert.Contains(Log, m => m.Contains("[GirlOther] NOT configured"));
    }

    [Fact]
    public void AMissingRoleRecordIsMadeForTheAskedRoleWithItsGenderAndSaved()
    {
        StartGame();
        GameGlobalData data = Get<GameGlobalData>();
        Assert.True(data.CurRoleIsGirl);

        // The started game is on a girl role and the saved model has no record for Mark, so asking
        // for one creates it.
        GameRoleDB mark = data.roleInfos(GameRoleID.Mark);

        Assert.Equal(GameRoleID.Mark, mark.roleID);
        Assert.Equal("Mark", mark.name);
        // The new record is saved with exactly two categories, BoyHead then BoyCloth, each at
        // index 0, and the existing Tallenor record is not duplicated.
        GameRoleDB saved = Assert.Single(Saved().roleDB, r => r.roleID == GameRoleID.Mark);
        Assert.Equal(new[] { CocoMakeupCategory.BoyHead, CocoMakeupCategory.BoyCloth }, saved.makeupData.ConvertAll(m => m.m_CurMakeupCategory));
        Assert.All(saved.makeupData, m => Assert.Equal(0, m.m_Index));
        Assert.Single(Saved().roleDB, r => r.roleID == GameRoleID.Tallenor);
    }

    [Fact]
    public void CreatingFromTheBasicRecordMovesTheRoleRecordToTheEndWithTheBasicFace()
    {
        StartGame();
        GameGlobalData data = Get<GameGlobalData>();
        GameRoleStateModel model = Get<GameRoleStateModel>();
        GameRoleDB girl = data.roleInfos(GameRoleID.Tallenor);
        // Changing the live record before the call shows that it is reset in place rather than
        // replaced by a new object.
        girl.headsize = 5;
        Assert.NotSame(girl, model.roleDB[model.roleDB.Count - 1]);

        // Passing true asks for the basic record. The role's existing entry is reused, moved to
        // the end of the list and overwritten with the basic face values checked below, so
        // headsize goes from 5 back to 0.
        GameRoleDB basic = data.roleBasicInfos(GameRoleID.Tallenor, true);

        Assert.Equal("Ava", basic.name);
        Assert.Single(model.roleDB, r => r.roleID == GameRoleID.Tallenor);
        Assert.Same(girl, model.roleDB[model.roleDB.Count - 1]);
        Assert.Equal(new object[] { "Ava", 1, 0, 1, 1, 0, 2, 4, 0, -1, 2 }, new object[] { girl.name, girl.eyeball, girl.eyebrow, girl.skincolor,
            girl.facesize, girl.eyesize, girl.nosesie, girl.mouthsize, girl.headsize, girl.hairColorIndex, girl.makeupData.Count });
    }

    [Fact]
    public void MakeupItemsKeepOneIndexACategoryAndEachChangeIsSaved()
    {
        GameGlobalData data = Get<GameGlobalData>();
        // An item whose category is not yet in the record reads as index 0 before it is added.
        CocoMakeupItemData hair = new CocoMakeupItemData { Category = (CocoMakeupCategory)26, m_Index = 3 };
        Assert.Equal(0, data.MakeupItemIndex(hair));

        // Adding saves at once. A second item of the same category replaces the index (3 becomes
        // 5) instead of adding another entry, so the first role keeps 3 makeup entries.
        data.AddMakeupItem(hair);
        Assert.Equal(3, SavedIndex(hair.Category));
        data.AddMakeupItem(new CocoMakeupItemData { Category = hair.Category, m_Index = 5 });
        Assert.Equal(5, data.MakeupItemIndex(hair));
        Assert.Equal(5, SavedIndex(hair.Category));
        Assert.Equal(3, Saved().roleDB[0].makeupData.Count);

        // Removing by category drops the entry: the live lookup falls back to 0 and the saved
        // lookup finds nothing, giving -1.
        data.RemoveMakeupItem(hair.Category);
        Assert.Equal(0, data.MakeupItemIndex(hair));
        Assert.Equal(-1, SavedIndex(hair.Category));
    }

    [Theory]
    [InlineData(GameRoleID.Coco, 5, 0)]
    [InlineData(GameRoleID.Mark, 0, 5)]
    public void FansGoToTheCurrentGender(GameRoleID roleId, int girlFans, int boyFans)
    {
        GameGlobalData data = Get<GameGlobalData>();
        data.CurGameRoleId = roleId;

        // Five fans go to the counter for the current role's gender: girl fans for Coco and boy
        // fans for Mark. Both counters are read back from a freshly saved record.
        data.AddFans(5);

        GameRecordStateModel saved = new GameRecordStateModel();
        Assert.Equal(girlFans, saved.GirlFans);
        Assert.Equal(boyFans, saved.BoyFans);
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(4, false)]
    [InlineData(-4, true)]
    public void TheFirstTutorialEndsAfterMissionFour(int missionId, bool ended)
    {
        // Mission 5 ends the tutorial and 4 does not, yet -4 also counts as ended, so the result
        // is not a plain comparison against 4.
        Get<GameRecordStateModel>().MissionID = missionId;
        Assert.Equal(ended, Get<GameGlobalData>().FirstFtueEnd());
    }

    [Fact]
    public void SpaAndClinicAreLockedUntilBoughtAndTheOtherScenesAreOpen()
    {
        GameGlobalData data = Get<GameGlobalData>();
        // Spa and Clinic start locked and the other scenes start open; buying the Spa store item
        // unlocks Spa only.
        Assert.True(data.IsSceneLock(CocoSceneID.Spa));
        Assert.True(data.IsSceneLock(CocoSceneID.Clinic));
        Assert.False(data.IsSceneLock(CocoSceneID.Contest));
        Assert.False(data.IsSceneLock(CocoSceneID.Map));

        Get<CocoStoreControl>().SetPurchased(CocoStoreID.Spa);

        Assert.False(data.IsSceneLock(CocoSceneID.Spa));
        Assert.True(data.IsSceneLock(CocoSceneID.Clinic));
    }

    [Fact]
    public void OnlySpaAndClinicHaveAStoreItem()
    {
        GameGlobalData data = Get<GameGlobalData>();
        // A scene without a store item maps to CocoStoreID.None.
        Assert.Equal(CocoStoreID.Spa, data.GetSceneStoreID(CocoSceneID.Spa));
        Assert.Equal(CocoStoreID.Clinic, data.GetSceneStoreID(CocoSceneID.Clinic));
        Assert.Equal(CocoStoreID.None, data.GetSceneStoreID(CocoSceneID.Contest));
    }

    [Theory]
    [InlineData(CocoSceneID.None, true, "Map_locked")]
    [InlineData(CocoSceneID.Contest, false, "Map_unlocked")]
    [InlineData(CocoSceneID.Map, true, "Map_Map_locked")]
    public void SceneNamesForAnalyticsTellTheLockAndADifferentBackScene(CocoSceneID backScene, bool locked, string name)
    {
        // The back scene None gives Map_locked, Contest gives Map_unlocked, and Map adds an extra
        // Map_ prefix. In every case the state name on its own is a suffix of the full name.
        Assert.Equal(name, GameGlobalData.GetSceneNameLock(backScene, CocoSceneID.Contest, locked));
        Assert.EndsWith(GameGlobalData.GetSceneStateName(CocoSceneID.Contest, locked), name);
    }

    [Theory]
    [InlineData(50, "0_50")]
    [InlineData(100, "51_100")]
    [InlineData(25001, "25000+")]
    public void CoinsAreBucketedByFifty(int coins, string bucket)
    {
        // 50 falls in 0_50, 100 falls in 51_100, and anything above 25000 reads 25000+.
        Assert.Equal(bucket, GameGlobalData.GetCoinsBallance(coins));
    }

    [Fact]
    public void ClearingRewardedReleasesClearsTheTemporaryUnlocksAndButtonStates()
    {
        CocoDressStateModel dressState = Get<CocoDressStateModel>();
        // The same key is set both as a temporary unlock flag and as a button state, so the clear
        // can be seen to empty both collections.
        dressState.TempUnlockFlags.Add("dance_03");
        ButtonStateData.Instance.States["dance_03"] = true;

        Get<GameGlobalData>().ClearRvRelease();

        Assert.Empty(dressState.TempUnlockFlags);
        Assert.Empty(ButtonStateData.Instance.States);
    }

    [Fact]
    public void AScreenWiderThanSixteenByNineIsAnIphoneXAndTheStandardWidthFollowsTheStartScreen()
    {
        // At the default 1920 by 1080 screen the ratio is exactly 16:9, so this is not an iPhone
        // X. The standard width is 768 scaled by that ratio, about 1365.333.
        Assert.False(GameGlobalData.IsIphoneX());
        Assert.Equal(768f * 1920 / 1080, GameGlobalData.SCREEN_STANDARD_WIDTH, 3);
        try
        {
            // 2436 by 1125 is about 2.17 to 1, wider than 16:9. The finally block restores 1920 by
            // 1080 so later tests see the default screen.
            Screen.SetResolution(2436, 1125, true);
            Assert.True(GameGlobalData.IsIphoneX());
        }
        finally
        {
            Screen.SetResolution(1920, 1080, true);
        }
    }
}
