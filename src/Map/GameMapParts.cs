using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using Com.Game.Data;

namespace Game
{
    // TODO(map): skeletons to be filled with behaviour.
    public class GameMapUI : MonoBehaviour
    {
        public Func<CocoRoleEntity> m_action;
        public void SetHandOnTheTarget(Transform target) { }
        public void ShowChallengePopup() { }
        public void SwitStartSide(bool isGirl, bool withAnim) { }
        public void SwitchHead() { }
        public void SetGraber(Sprite sprite) { }
        public void ShowBase(bool show) { }
        public void ShowTop(bool show, Sprite sprite) { }
        public void SetHeadActive(bool active) { }
        public void SetChallengeButtons(List<ChallengeData> datas) { }
        public void OnLoadFinish(bool isBoy) { }
        public void SetVideoButtonActive(bool active) { }
        public void SetStarPosition(Vector3 pos, Vector3 offset) { }
        public void HideHandTips() { }
        public void UpateSceneLock() { }
        public bool CheckTopIsShow() { return false; }
    }

    public class GameMapBackgrounMoveControl : MonoBehaviour
    {
        public float moveTime = 0.5f;
        public void MoveToLeft(bool withAnim) { }
        public void MoveToRight(bool withAnim) { }
        public void MoveToLeftEnd(bool withAnim) { }
        public void MoveToRightEnd(bool withAnim) { }
    }

    public class RoleScorePanelControl : MonoBehaviour
    {
        public void RefreshScore() { }
        public void SetPanelEnable(bool enable) { }
        public void ShowWinnerCorwnwithoutAnim(bool girlWin) { }
    }

    public class ChallengeTrophyButton : MonoBehaviour { }

    public class RankPopupControl : MonoBehaviour
    {
        public void CloseBtnClick() { }
    }

    public class GameChallengeControl
    {
        static GameChallengeControl _instance;
        public static GameChallengeControl Instance { get { if (_instance == null) _instance = new GameChallengeControl(); return _instance; } }
        public List<ChallengeData> OldChallengeDatas = new List<ChallengeData>();
    }

    public class FTUEStory
    {
        public int ID;
        public void DoNextStep(GameGenericSceneBase scene, GameGlobalData globalData) { }
    }

    public static class FTUEStoryFactory
    {
        public static FTUEStory GetMapSceneFTUE() { return new FTUEStory { ID = 1 }; }
        public static FTUEStory GetSecondMapSceneFTUE() { return new FTUEStory { ID = 4 }; }
        public static FTUEStory GetMapSceneAfterBattleTwoFTUE() { return new FTUEStory { ID = 6 }; }
        public static FTUEStory GetBattle3WinMapFTUE() { return new FTUEStory { ID = 9 }; }
    }

    public class FTUEHandCircleEvent { public static Action<Transform> GuideHandToButton; }
    public class FTUEHandRectEvent { public static Action<Transform> GuideHandToButton; }
    public class FTUEShowChallengePanel { public static Action m_showChallengePanel; }
    public class ProfilePopup { public static bool ShowTrophyAnim; }
}
