using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// One dance move of the move list: its clip, its icon, how long it plays and whether it is sold in the store.
    /// </summary>
    public class GameSkillsData
    {
        public string AnimName;
        public string IconPath;
        public float AniTime;
        public CocoLockType LockType;
    }

    /// <summary>
    /// The move lists of the girl and the boy, read from Config/skillConfig.
    /// </summary>
    public class ContestGlobalData
    {
        public List<GameSkillsData> GameSkillsConfigDatas_Girl { get; private set; }

        public List<GameSkillsData> GameSkillsConfigDatas_Boy { get; private set; }

        public ContestGlobalData()
        {
            TextAsset config = Resources.Load<TextAsset>("Config/skillConfig");
            Dictionary<string, List<GameSkillsData>> skills = JsonMapper.ToObject<Dictionary<string, List<GameSkillsData>>>(config.text);
            GameSkillsConfigDatas_Girl = skills["Girl"];
            GameSkillsConfigDatas_Boy = skills["Boy"];
        }
    }

    /// <summary>
    /// A dancer on the contest stage: the role it is put on plays its moves.
    /// </summary>
    public class ContestDancerControl : MonoBehaviour
    {
        public void Play(CCAnimationData data)
        {
            GetComponent<CocoRoleEntity>().Animation.Play(data);
        }
    }

    /// <summary>
    /// The dancers of one side; the main dancer is the player's role.
    /// </summary>
    public class ContestTeam : List<ContestDancerControl>
    {
        public ContestDancerControl MainDancerControl { get; set; }
    }

    /// <summary>
    /// The contest in play: the player's team, the routine saved for the dance and the effects chosen during it.
    /// </summary>
    public class ContestData
    {
        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        List<GameSkillsData> m_SelectSkills = new List<GameSkillsData>();
        ContestTeam m_MyTeam = new ContestTeam();

        /// <summary>
        /// The first-time flow (the tutorial missions) is over.
        /// </summary>
        public bool FirstTimeFlowFinished
        {
            get { return gameGlobalData.FirstFtueEnd(); }
        }

        public List<GameSkillsData> SelectSkills
        {
            get { return m_SelectSkills; }
        }

        public void AddSelectSkill(GameSkillsData skill)
        {
            m_SelectSkills.Add(skill);
        }

        public List<GameSceneEffectData> CurPlayerEffectData { get; set; }

        public ContestTeam MyTeam
        {
            get { return m_MyTeam; }
        }
    }
}
