/*
 * Holds game-wide state for the current player role and scene access, derived from the role state
 * model, the record state model and the store. Init seeds a default basic role record, fills the
 * role name tables and wires role-change detection. Setting CurGameRoleId leads to
 * OnRoleIDValueChange, which clears the bonus data and swaps the fan totals when the gender
 * changes. The makeup and role-record methods always work on the role record of the current role,
 * creating it on first access. Static helpers build analytics strings from scene lock state and
 * coin totals, and check the screen's aspect ratio.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using TabTale;
using TallenorPlay;
using Game;
using Com.Game.Data;

using strange.extensions.signal.impl;

namespace Game
{
    public class GameGlobalData : TallenorGlobalData
    {
        /// <summary>
        /// Computed once, when the class is first used, from the screen size at that moment, so the
        /// height stays 768 and the width follows the aspect ratio; for example, 1920x1080 gives
        /// 768 * 1920 / 1080 ≈ 1365.33.
        /// </summary>
        public static float SCREEN_STANDARD_WIDTH = SCREEN_STANDARD_HEIGHT * Screen.width / Screen.height;

        public const float SCREEN_STANDARD_HEIGHT = 768;

        public static SceneEntryFrom m_CurSceneEntryFrom = SceneEntryFrom.From_Other;
        public static SceneProgressType m_CurProgressType = SceneProgressType.Progress_2;

        public static SceneEntryFrom m_SpecialSceneEntryFrom = SceneEntryFrom.None;

        public bool GetTrophySign;

        public Signal DressClothStateSignal = new Signal();
        public List<GameRoleID> LoadedRole = new List<GameRoleID>();
        //玩家模型数据
        GameRoleStateModel _gameRoleStateModel;

        /// <summary>
        /// Wraps the current role id so that a change raises onValueChanged, which
        /// InitGameRoleIDData routes to OnRoleIDValueChange.
        /// </summary>
        TallenorDetectableValue<GameRoleID> curGameRoleId;

        Dictionary<GameRoleID, string> m_RoleIDDic;

        /// <summary>
        /// Holds only two of the five roles in m_RoleIDDic, each paired with the same name string.
        /// </summary>
        List<Pair<GameRoleID,string>> m_MainRoleNames;    
        public GameGlobalData() { 
        }
        /// <summary>
        /// Order matters: the model must be fetched before InitRoleData and InitGameRoleIDData read
        /// it, and InitPlayer must fill m_RoleIDDic before roleInfos can name a new record.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _gameRoleStateModel = TallenorRoot.GetInstance<GameRoleStateModel>();
            InitRoleData();
            InitPlayer();
            InitStoreData();
            InitGameRoleIDData();
        }

        //--------------Game Role----------
        GameRoleStateModel gameRoleStateModel { get { return _gameRoleStateModel; } }

        public GameRoleID CurGameRoleId
        {
            set { 
                // The detectable value is set before the model is updated, so if the change
                // handler runs during this assignment, CurRoleGender still reads the old role and
                // InitFansData can compare old and new genders.
                curGameRoleId.Value = value;
                _gameRoleStateModel.curGameRoleId = value;
                _gameRoleStateModel.PublicSave();
            }
        }
        void InitGameRoleIDData()
        {
            curGameRoleId = new TallenorDetectableValue<GameRoleID>(gameRoleStateModel.curGameRoleId);
            curGameRoleId.onValueChanged += OnRoleIDValueChange;
        }
        //---------------Player List----------------------
        public string GetRoleConfigID(GameRoleID roleId)
        {
            if (!m_RoleIDDic.ContainsKey(roleId))
            {
                // A missing role is only logged here; the lookup below still runs, so callers get
                // whatever GetValue returns for an absent key.
                Debug.LogErrorFormat("{0}->GetRoleConfigID: role id [{1}] NOT configured! ", this.GetType().Name, roleId);
            }
            return m_RoleIDDic.GetValue(roleId);
        }
        public List<Pair<GameRoleID, string>> MainRoleNames
        {
            get { return m_MainRoleNames; }
        }

        //---------------------------化妆角色------------------------
        public RoleGender GetRoleConfigSex(GameRoleID roleId)
        {
            // Relies on enum order: ids below GirlOther are female, ids above it are male, and
            // GirlOther itself falls through to female.
            if (roleId < GameRoleID.GirlOther)
            {
                return RoleGender.Female;
            }
            else if (roleId > GameRoleID.GirlOther)
            {
                return RoleGender.Male;
            }
            return RoleGender.Female;
        }


        public bool CurRoleIsGirl
        {
            get
            {
                return CurRoleGender == RoleGender.Female;
            }
        }

        public RoleGender CurRoleGender
        {
            get
            {
                return GetRoleConfigSex(gameRoleStateModel.curGameRoleId);
            }
        }

        public RoleGender ConverseRoleGender
        {
            get
            {
                // Gives the gender opposite to the current role's, so only Female and Male are
                // ever returned.
                return (CurRoleGender == RoleGender.Female) ? RoleGender.Male : RoleGender.Female;
            }
        }


        void InitPlayer()
        {
            m_RoleIDDic = new Dictionary<GameRoleID, string>();
            m_RoleIDDic.Add(GameRoleID.Tallenor, "Tallenor");
            m_RoleIDDic.Add(GameRoleID.Mark, "Mark");
            m_RoleIDDic.Add(GameRoleID.Teacher, "Teacher");
            m_RoleIDDic.Add(GameRoleID.Judgment, "Judgment");
            m_RoleIDDic.Add(GameRoleID.IntroMan, "IntroMan");


            m_MainRoleNames = new List<Pair<GameRoleID, string>>();
            m_MainRoleNames.Add(new Pair<GameRoleID, string>(GameRoleID.Tallenor, "Tallenor"));
            m_MainRoleNames.Add(new Pair<GameRoleID, string>(GameRoleID.Mark, "Mark"));
        }

        /// <summary>
        /// Compares the width-to-height ratio with 16:9; for example, 2436x1125 gives about 2.17
        /// and returns true, while exactly 1920x1080 is not greater and returns false.
        /// </summary>
        public static bool IsIphoneX()
        {
            return (float)Screen.width / Screen.height > 1920f / 1080;
        }

        public static bool IsSafeArea()
        {
            // Always returns false, whatever the device.
            return false;
        }


        [Inject]
        public TallenorStoreControl StoreControl { get; set; }

        [Inject]
        public TallenorGlobalRecordModel globalRecordModel { get; set; }

        void InitStoreData()
        {
        }
        Dictionary<TallenorSceneID, TallenorStoreID> m_SceneStoreData;
        void InitSceneStoreData()
        {
            m_SceneStoreData = new Dictionary<TallenorSceneID, TallenorStoreID>();
            m_SceneStoreData.Add(TallenorSceneID.Clinic, TallenorStoreID.Clinic);
            m_SceneStoreData.Add(TallenorSceneID.Spa, TallenorStoreID.Spa);
        }
        /// <summary>
        /// Built lazily on first use. Scenes without a store item return TallenorStoreID.None.
        /// </summary>
        public TallenorStoreID GetSceneStoreID(TallenorSceneID sceneID)
        {
            if (m_SceneStoreData == null)
                InitSceneStoreData();

            if (m_SceneStoreData.ContainsKey(sceneID))
            {
                return m_SceneStoreData[sceneID];
            }
            return TallenorStoreID.None;
        }

        public bool IsPurchased(TallenorStoreID storeID)
        {
            return StoreControl.IsPurchased(storeID);
        }

        public bool IsSceneLock(TallenorSceneID pSceneID)
        {
            // Spa and Clinic are locked until their store item is bought; every other scene,
            // Contest included, ends up unlocked.
            bool tLock = false;
            switch (pSceneID)
            {
                case TallenorSceneID.Spa:
                    tLock = !IsPurchased(TallenorStoreID.Spa);
                    break;
                case TallenorSceneID.Clinic:
                    tLock = !IsPurchased(TallenorStoreID.Clinic);
                    break;
                case TallenorSceneID.Contest:
                    if (IsPurchased(TallenorStoreID.UltimateDance))
                    {
                        tLock = false;
                    }
                    break;
	            default:
	                tLock = false;
	                break;
            }
            Debug.LogError("tLock:" + tLock);
            return tLock;
        }

        /// <summary>
        /// Runs the base clearing first, then drops the temporary dress unlock flags and the cached
        /// button states.
        /// </summary>
        public override void ClearRvRelease()
        {
            base.ClearRvRelease();
            TallenorRoot.GetInstance<TallenorDressStateModel>().ClearTempUnlockFlags();
            ButtonStateData.Instance.Clear();
        }



        //数据统计方法//////////////////////////////////////////////////////////////////////////////////////////////////
        public static string GetFlurrySceneName(TallenorSceneID sceneID)
        {
            // Returns the same name for every scene, so all analytics scene names built below
            // start with "Map".
            return "Map";
        }
        public bool IsFlurrySceneLocked(TallenorSceneID sceneID)
        {
            bool isSceneLock;
            switch (sceneID)
            {
                default:
                    // Every scene goes through the default branch, so this always equals
                    // IsSceneLock.
                    isSceneLock = IsSceneLock(sceneID);
                    break;
            }
            return isSceneLock;
        }

        public System.String GetFromOtherValue()
        {
            // Uses the inherited back and current scene ids, with the lock state of the current
            // scene.
            return GetSceneNameLock(BackToSceneID, CurSceneID, IsFlurrySceneLocked(CurSceneID));

        }
        public static String GetSceneNameLock(TallenorSceneID backSceneID, TallenorSceneID curSceneID, bool isLock)
        {
            String sceneName = GetFlurrySceneName(curSceneID) + (isLock ? "_locked" : "_unlocked");
            // The back scene is prefixed only when it is set and differs from the current one;
            // back Spa, current Clinic and locked give "Map_Map_locked", and back None gives
            // "Map_locked".
            if (backSceneID != TallenorSceneID.None && backSceneID != curSceneID)
            {
                sceneName = GetFlurrySceneName(backSceneID) + "_" + sceneName;
            }
            return sceneName;
        }
        public static String GetSceneStateName(TallenorSceneID ID, bool isLock)
        {
            return GetFlurrySceneName(ID) + (isLock ? "_locked" : "_unlocked");
        }
        public static string GetCoinsBallance(int coins)
        {
            // Buckets a coin total into 50-wide bands for reporting, with one open band above 50 *
            // 500 = 25000.
            int BALANCE_PER_RANGE = 50;
            int MAX_RANGE = 500;
            if (coins <= BALANCE_PER_RANGE)
            {
                // Zero and negative totals also land in this first band.
                return string.Format("0_{0}", BALANCE_PER_RANGE);
            }
            else
            {
                int range = (BALANCE_PER_RANGE) * MAX_RANGE;
                if (coins > range)
                {
                    return string.Format("{0}+", range);
                }
                else
                {
                    // Subtracting one first keeps band edges inclusive: 100 becomes 99, rounds
                    // down to 50, and gives "51_100", while 120 gives "101_150".
                    coins = coins - 1;
                    int index = (coins / BALANCE_PER_RANGE) * BALANCE_PER_RANGE;
                    return string.Format("{0}_{1}", index + 1, index + BALANCE_PER_RANGE);
                }
            }
        }
        public string GetCurCoinBallance()
        {
            // Returns "0" regardless of the player's coins.
            return "0";
        }

        public ChallengeData m_curChallengeData { get; set; }

        public int curRoleInstanceID { get; set; }

        public GameRoleID GetRoleId()
        {
            return _gameRoleStateModel.curGameRoleId;
        }
        //获取当前游戏信息
        public GameRoleDB curRoleInfos
        {
            get
            {
                GameRoleID roleId = GetRoleId();
                return roleInfos(roleId);
            }
        }

        //获取当前游戏信息
        public GameRoleDB roleInfos(GameRoleID pGameRoleID)
        {
            // Looks up the role record by id; more than one match returns the first.
            GameRoleDB info = _gameRoleStateModel.roleDB.Find(delegate (GameRoleDB role)
            {
                return role.roleID == pGameRoleID;
            });
            // When no record exists, a new one is made for pGameRoleID with the head and cloth
            // categories of its gender at index 0, and is saved at once.
            if (info == null)
            {
                bool isGirl = GetRoleConfigSex(pGameRoleID) == RoleGender.Female;
                info = new GameRoleDB();
                info.roleID = pGameRoleID;
                // Uses the indexer, so a role id that has no entry in m_RoleIDDic throws
                // KeyNotFoundException here.
                info.name = m_RoleIDDic[info.roleID];
                TallenorMakeupCategory headCategory = isGirl ? TallenorMakeupCategory.GirlHead : TallenorMakeupCategory.BoyHead;
                TallenorMakeupCategory clothCategory = isGirl ? TallenorMakeupCategory.GirlCloth : TallenorMakeupCategory.BoyCloth;

                info.AddMakeupData(headCategory, 0);
                info.AddMakeupData(clothCategory, 0);

                _gameRoleStateModel.roleDB.Add(info);

                SaveRoleInfos();
            }
            return info;
        }
        //获取当前游戏信息
        public GameRoleDB roleBasicInfos(GameRoleID pGameRoleID, bool isCreate = false)
        {
            // Reads the basic (face) record, which may be null for a role that has none.
            GameRoleDB info = _gameRoleStateModel.roleBaiscDB.Find(delegate (GameRoleDB role)
            {
                return role.roleID == pGameRoleID;
            });
            // With isCreate, the role's full record is rebuilt from the basic record: an existing
            // one is removed and re-added at the end of the list, keeping its makeup data,
            // otherwise a blank one is made. The basic record must exist in this case, since
            // SetRoleDB reads it. Nothing is saved here.
            if (isCreate)
            {
                GameRoleDB infoM = _gameRoleStateModel.roleDB.Find(delegate (GameRoleDB role)
                {
                    return role.roleID == pGameRoleID;
                });
                if (infoM != null)
                {
                    _gameRoleStateModel.roleDB.Remove(infoM);
                }
                else
                {
                    infoM = new GameRoleDB();
                }

                _gameRoleStateModel.roleDB.Add(SetRoleDB(infoM, info));
            }
            return info;

        }

        public void AddMakeupItem(TallenorMakeupItemData pData)
        {
            // Reading curRoleInfos can create and save a record for the current role before the
            // edit.
            List<GameCharacterMakeupData> makeupList = curRoleInfos.makeupData;
            GameCharacterMakeupData data = makeupList.Find(delegate (GameCharacterMakeupData item)
            {
                return item.m_CurMakeupCategory == pData.Category;
            });
            // Keeps at most one entry per makeup category: an existing entry gets the new index,
            // otherwise one is appended.
            if (data != null)
            {
                data.m_Index = pData.m_Index;
            }
            else
            {
                makeupList.Add(new GameCharacterMakeupData(pData.Category, pData.m_Index));
            }

            _gameRoleStateModel.PublicSave();
        }

        public void RemoveMakeupItem(TallenorMakeupCategory pCategory)
        {
            List<GameCharacterMakeupData> makeupList = curRoleInfos.makeupData;
            GameCharacterMakeupData data = makeupList.Find(delegate (GameCharacterMakeupData item)
            {
                return item.m_CurMakeupCategory == pCategory;
            });
            if (data != null)
            {
                makeupList.Remove(data);
            }

            _gameRoleStateModel.PublicSave();
        }

        public int MakeupItemIndex(TallenorMakeupItemData pData)
        {
            // An absent category also yields 0, the same as a stored index of 0.
            int index = 0;
            List<GameCharacterMakeupData> makeupList = curRoleInfos.makeupData;
            GameCharacterMakeupData data = makeupList.Find(delegate (GameCharacterMakeupData item)
            {
                return item.m_CurMakeupCategory == pData.Category;
            });
            if (data != null)
            {
                index = data.m_Index;
            }
            return index;
        }



        /// <summary>
        /// Copies only the face fields and name from newRoleDB into oldRoleDB in place. Headsize is
        /// always reset to 0 rather than copied, and fields not listed here, such as the makeup
        /// list, stay as they were.
        /// </summary>
        private GameRoleDB SetRoleDB(GameRoleDB oldRoleDB, GameRoleDB newRoleDB)
        {
            oldRoleDB.roleID = newRoleDB.roleID;
            oldRoleDB.name = newRoleDB.name;

            oldRoleDB.eyeball = newRoleDB.eyeball;
            oldRoleDB.eyebrow = newRoleDB.eyebrow;
            oldRoleDB.skincolor = newRoleDB.skincolor;
            oldRoleDB.facesize = newRoleDB.facesize;
            oldRoleDB.eyesize = newRoleDB.eyesize;
            oldRoleDB.nosesie = newRoleDB.nosesie;
            oldRoleDB.mouthsize = newRoleDB.mouthsize;
            oldRoleDB.headsize = 0;
            oldRoleDB.hairColorIndex = newRoleDB.hairColorIndex;

            return oldRoleDB;
        }

        public void SaveRoleInfos()
        {
            _gameRoleStateModel.PublicSave();
        }

        void InitRoleData()
        {

            // Seeds the single default basic record only on first run, when the list is empty; any
            // saved records are left alone.
            if (_gameRoleStateModel.roleBaiscDB.Count > 0) return;

            GameRoleDB info = new GameRoleDB();
            info.roleID = GameRoleID.Tallenor;
            info.name = "Ava";


            info.eyeball = 1;
            info.eyebrow = 0;
            info.skincolor = 1;
            info.facesize = 1;
            info.eyesize = 0;
            info.nosesie = 2;
            info.mouthsize = 4;
            // A hair color index of -1 is stored as the starting value, outside the 0-based range
            // used elsewhere for indexes.
            info.hairColorIndex = -1;

            _gameRoleStateModel.roleBaiscDB.Add(info);
        }

        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }
        public void OnRoleIDValueChange(GameRoleID roleId)
        {
            Debug.LogError("---------role ID Change-------------");
            // Every role change clears the bonus data; the fan totals are handled by InitFansData.
            ResetBounsData();
            InitFansData (GetRoleConfigSex(roleId));
        }

        /// <summary>
        /// 奖励翻倍 使用到的数据
        /// </summary>
        public void ResetBounsData ()
        {
            // Clears the bonus count and item list in the record model; nothing is saved here.
            recordStateModel.BounsCount = 0;
            recordStateModel.BounsItemList.Clear ();
        }

        /// <summary>
        /// Swaps the girl and boy fan totals when the new role's gender differs from the current
        /// one, so two calls restore the original values.
        /// </summary>
        public void InitFansData(RoleGender gender)
        {
            if (gender == CurRoleGender)
                return;
            // Swaps the two totals through a temporary; for example, girl 10 and boy 3 become girl
            // 3 and boy 10.
            int tValue = recordStateModel.GirlFans;
            recordStateModel.GirlFans = recordStateModel.BoyFans;
            recordStateModel.BoyFans = tValue;
        }

        public void AddFans(int fansNum)
        {
            // Adds to the total that matches the current role's gender; negative numbers subtract.
            if(CurRoleIsGirl)
            {
                recordStateModel.GirlFans += fansNum;
            }else
            {
                recordStateModel.BoyFans += fansNum;
            }
        }

        public bool FirstFtueEnd()
        {
            // True once MissionID passes 4, or when it is -4 or lower; values from -3 to 4 count
            // as not finished.
            return (recordStateModel.MissionID > 4) || (recordStateModel.MissionID <= -4);
        }

        //是否前往切换角色
        public bool GuideSwitchCharacter { get; set; }
    }
}
