using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

// TODO(contest): skeletons to be filled with behaviour.
public enum ContestCategory
{
    BodyEffect,
    SceneEffect,
    SceneLight,
    Interactive
}

public static class ContestCategoryExtensions
{
    public static string GetName(this ContestCategory category) { return category.ToString(); }
    public static string GetCategorySpritePath(this ContestCategory category, bool selected) { return "contest/category_" + category + (selected ? "_selected" : ""); }
}

public class PlayDanceCommonTool
{
    static PlayDanceCommonTool _instance;
    public static PlayDanceCommonTool Instance { get { if (_instance == null) _instance = new PlayDanceCommonTool(); return _instance; } }
    public GameObject CreateEffect(ContestCategory category, int index, Transform parent) { return null; }
    public void ShowEffect(GameObject effect, Transform target) { }
}

public class VSPanelControl : MonoBehaviour
{
    public void ShowCountry(Game.GameChallengerData myData, Game.GameChallengerData opponentData) { }
}

public class TurnPanelControl : MonoBehaviour
{
    public void Play(string name) { }
}

namespace Game
{
    public class GameSkillsData
    {
        public string AnimName;
        public string IconPath;
        public float AniTime;
        public CocoLockType LockType;
    }

    public class ContestDancerControl : MonoBehaviour { }

    public class ContestTeam : List<ContestDancerControl>
    {
        public ContestDancerControl MainDancerControl;
    }

    public class ContestData
    {
        public bool FirstTimeFlowFinished { get { return false; } }
        public List<GameSkillsData> SelectSkills = new List<GameSkillsData>();
        public void AddSelectSkill(GameSkillsData skill) { SelectSkills.Add(skill); }
        public List<GameSceneEffectData> CurPlayerEffectData { get; set; }
        public ContestTeam MyTeam = new ContestTeam();
    }

    public class ContestGlobalData
    {
        public List<GameSkillsData> GameSkillsConfigDatas_Girl = new List<GameSkillsData>();
        public List<GameSkillsData> GameSkillsConfigDatas_Boy = new List<GameSkillsData>();
    }

    public class ContestSceneManager : GameGenericSceneBase
    {
        public void ShowCurSkill(GameSkillsData skill) { }
    }

    public class GameDanceNextButton : CocoUINormalButton
    {
        public void Show() { }
        public void Hide() { }
    }

    public class GameButtonStateControl : MonoBehaviour
    {
        public bool IsPurchased { get { return true; } }
        public System.Action OnReleased;
        public void InitState(CocoLockableItemData itemData, CocoDressStateModel dressStateModel) { }
        public void Work() { }
    }

    public class GameBounsButtonStateControl : GameButtonStateControl
    {
        public void OnBounsWork() { }
    }
}
