using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Game.Data;

namespace Game
{
    /// <summary>The fans of the two roles as two bars, and a crown on the last contest's winner.</summary>
    public class RoleScorePanelControl : MonoBehaviour
    {
        [SerializeField]
        Image m_GirlBar;
        [SerializeField]
        Image m_BoyBar;
        [SerializeField]
        GameObject m_GirlCrown;
        [SerializeField]
        GameObject m_BoyCrown;

        /// <summary>Each bar is filled with its role's share of all fans; half each while nobody has any.</summary>
        public void RefreshScore()
        {
            GameRecordStateModel tRecord = ZenmeNia.CocoRoot.GetInstance<GameRecordStateModel>();
            int tTotal = tRecord.GirlFans + tRecord.BoyFans;
            m_GirlBar.fillAmount = tTotal > 0 ? (float)tRecord.GirlFans / tTotal : 0.5f;
            m_BoyBar.fillAmount = 1 - m_GirlBar.fillAmount;
        }

        public void SetPanelEnable(bool enable)
        {
            gameObject.SetActive(enable);
            if (enable)
            {
                RefreshScore();
            }
        }

        public void ShowWinnerCorwnwithoutAnim(bool girlWin)
        {
            m_GirlCrown.SetActive(girlWin);
            m_BoyCrown.SetActive(!girlWin);
        }
    }

    /// <summary>The player's profile; opened after a trophy was won it plays the trophy's animation once.</summary>
    public class ProfilePopup : MonoBehaviour
    {
        public static bool ShowTrophyAnim;

        [SerializeField]
        GameObject m_TrophyAnim;

        void Start()
        {
            m_TrophyAnim.SetActive(ShowTrophyAnim);
            if (ShowTrophyAnim)
            {
                ShowTrophyAnim = false;
                m_TrophyAnim.transform.localScale = Vector3.zero;
                LeanTween.scale(m_TrophyAnim, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
            }
        }
    }

    public class RankPopupControl : MonoBehaviour
    {
        public void CloseBtnClick()
        {
            gameObject.SetActive(false);
        }
    }

    public class ChallengeTrophyButton : MonoBehaviour
    {
    }

    /// <summary>The challenges played so far.</summary>
    public class GameChallengeControl
    {
        static GameChallengeControl _instance;

        public static GameChallengeControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameChallengeControl();
                }
                return _instance;
            }
        }

        public List<ChallengeData> OldChallengeDatas = new List<ChallengeData>();
    }
}
