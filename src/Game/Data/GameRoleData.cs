/*
 * Holds the role ids and the saved data for roles and progress. GameRoleDB holds a role's face
 * numbers and its makeup entries, GameRoleStateData groups the current role id with two lists of
 * these, and GameRecordData holds the player's progress. GameRoleStateModel writes its data only
 * when PublicSave is called. Every setter of GameRecordStateModel calls Save right after it
 * assigns.
 */
using System.Collections.Generic;
using ZenmeNia;
using TabTale;

namespace Game
{
    /// <summary>
    /// Role ids. The order decides gender: ids before GirlOther are female, ids after it male.
    /// Coco and Tallenor are two names of the same girl.
    /// </summary>
    public enum GameRoleID
    {
        Tallenor,
        /// <summary>
        /// Coco takes Tallenor's value 0, so seven names share six values: Teacher 1, GirlOther 2,
        /// Mark 3, Judgment 4, IntroMan 5. Turning value 0 into text gives only one of the two
        /// names.
        /// </summary>
        Coco = Tallenor,
        Teacher,
        GirlOther,
        Mark,
        Judgment,
        IntroMan
    }

    public enum RoleGender
    {
        Female,
        Male
    }

    /// <summary>
    /// A role's face and makeup as saved.
    /// </summary>
    public class GameRoleDB
    {
        public GameRoleID roleID;
        public string name;
        public int eyeball;
        public int eyebrow;
        public int skincolor;
        public int facesize;
        public int eyesize;
        public int nosesie;
        public int mouthsize;
        public int headsize;
        public int hairColorIndex;
        /// <summary>
        /// The list starts empty rather than null, so GameCreateRoleTool.SetAllMakeupData can loop
        /// over a new role's list and apply nothing.
        /// </summary>
        public List<GameCharacterMakeupData> makeupData = new List<GameCharacterMakeupData>();

        public void AddMakeupData(TallenorMakeupCategory category, int index)
        {
            // Each call appends an entry. If the same category is added twice, both entries stay,
            // and SetAllMakeupData applies them in order, so the later index wins.
            makeupData.Add(new GameCharacterMakeupData(category, index));
        }
    }

    public class GameRoleStateData
    {
        public GameRoleID curGameRoleId;
        public List<GameRoleDB> roleDB = new List<GameRoleDB>();
        public List<GameRoleDB> roleBaiscDB = new List<GameRoleDB>();
    }

    /// <summary>
    /// The player's roles, saved when PublicSave is called.
    /// </summary>
    public class GameRoleStateModel : StateModel<GameRoleStateData>
    {
        public GameRoleID curGameRoleId
        {
            get { return _data.curGameRoleId; }
            set { _data.curGameRoleId = value; }
        }

        /// <summary>
        /// This returns the live list, so changes go straight into the data and are written at the
        /// next PublicSave.
        /// </summary>
        public List<GameRoleDB> roleDB { get { return _data.roleDB; } }

        public List<GameRoleDB> roleBaiscDB { get { return _data.roleBaiscDB; } }

        public void PublicSave()
        {
            Save();
        }
    }

    public class GameRecordData
    {
        public int ShowCompleteTimes;
        public int MissionID = 1;
        public bool HintMap;
        public bool LastContesGirltWin;
        public CocoSceneID FTUESceneID;
        public int BounsCount;
        public List<string> BounsItemList = new List<string>();
        public int GirlFans;
        public int BoyFans;
    }

    /// <summary>
    /// The player's progress; every change is saved at once. A new player starts at mission 1, the first map tutorial.
    /// </summary>
    public class GameRecordStateModel : StateModel<GameRecordData>
    {
        public int ShowCompleteTimes
        {
            get { return _data.ShowCompleteTimes; }
            // Save runs even when the value assigned equals the one already held.
            set { _data.ShowCompleteTimes = value; Save(); }
        }

        public int MissionID
        {
            get { return _data.MissionID; }
            set { _data.MissionID = value; Save(); }
        }

        public bool HintMap
        {
            get { return _data.HintMap; }
            set { _data.HintMap = value; Save(); }
        }

        public bool LastContesGirltWin
        {
            get { return _data.LastContesGirltWin; }
            set { _data.LastContesGirltWin = value; Save(); }
        }

        public CocoSceneID FTUESceneID
        {
            get { return _data.FTUESceneID; }
            set { _data.FTUESceneID = value; Save(); }
        }

        public int BounsCount
        {
            get { return _data.BounsCount; }
            set { _data.BounsCount = value; Save(); }
        }

        /// <summary>
        /// This list has no setter and no Save of its own, so an Add is written only when a later
        /// setter saves. OnBounsWork does this by setting BounsCount to the list's Count right
        /// after adding.
        /// </summary>
        public List<string> BounsItemList { get { return _data.BounsItemList; } }

        public int GirlFans
        {
            get { return _data.GirlFans; }
            set { _data.GirlFans = value; Save(); }
        }

        public int BoyFans
        {
            get { return _data.BoyFans; }
            set { _data.BoyFans = value; Save(); }
        }
    }
}
