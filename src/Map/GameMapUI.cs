using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;
using Com.Game.Data;

namespace Game
{
    /// <summary>
    /// The map's UI: the base panel with the map buttons, the top panel of the detail view with the role picture,
    /// the head hint, the tutorial hand, the star and the challenge buttons.
    /// </summary>
    public class GameMapUI : MonoBehaviour
    {
        const float SideMoveTime = 0.5f;

        /// <summary>The role that is not in front.</summary>
        public Func<CocoRoleEntity> m_action;

        [SerializeField]
        GameObject m_Base;
        [SerializeField]
        GameObject m_Top;
        [SerializeField]
        Image m_RolePicture;
        [SerializeField]
        Image m_HeadIcon;
        [SerializeField]
        GameObject m_HeadHint;
        [SerializeField]
        Image m_SwitchHeadIcon;
        [SerializeField]
        Transform m_Hand;
        [SerializeField]
        GameObject m_VideoButton;
        [SerializeField]
        Transform m_StartSide;
        [SerializeField]
        float m_GirlSideX;
        [SerializeField]
        float m_BoySideX;
        [SerializeField]
        GameMapSceneButton[] m_SceneButtons;
        [SerializeField]
        Image[] m_ChallengeButtons;
        [SerializeField]
        Transform m_Star;

        /// <summary>The tutorial hand points at the target.</summary>
        public void SetHandOnTheTarget(Transform target)
        {
            m_Hand.gameObject.SetActive(true);
            m_Hand.position = target.position;
        }

        public void HideHandTips()
        {
            m_Hand.gameObject.SetActive(false);
        }

        public void ShowChallengePopup()
        {
            CocoMainController.ShowPopup("Popup/ChallengePopup", IModalMaskType.Masked, CocoAudioID.None);
        }

        /// <summary>The start side (the front role's buttons) goes to the front role's side.</summary>
        public void SwitStartSide(bool isGirl, bool withAnim)
        {
            float x = isGirl ? m_GirlSideX : m_BoySideX;
            LeanTween.cancel(m_StartSide.gameObject);
            if (withAnim)
            {
                LeanTween.moveLocalX(m_StartSide.gameObject, x, SideMoveTime);
            }
            else
            {
                m_StartSide.SetLocal_X(x);
            }
        }

        /// <summary>The switch-role button shows the head of the role behind; before the UI knows that role it keeps its icon.</summary>
        public void SwitchHead()
        {
            if (m_action == null)
            {
                return;
            }
            CocoSprite.SetSprite(m_SwitchHeadIcon, "map_head_" + m_action().name);
        }

        /// <summary>The map has loaded (with the boy in front or not) and the UI knows the role behind: the switch-role button shows its head.</summary>
        public void OnLoadFinish(bool isBoy)
        {
            SwitchHead();
        }

        /// <summary>The grabbed picture of the front role goes on the head (profile) button.</summary>
        public void SetGraber(Sprite sprite)
        {
            m_HeadIcon.sprite = sprite;
        }

        public void ShowBase(bool show)
        {
            m_Base.SetActive(show);
        }

        /// <summary>The top panel of the detail view, with the role picture when one is given.</summary>
        public void ShowTop(bool show, Sprite sprite)
        {
            m_Top.SetActive(show);
            if (sprite != null)
            {
                m_RolePicture.sprite = sprite;
            }
        }

        public bool CheckTopIsShow()
        {
            return m_Top.activeSelf;
        }

        public void SetHeadActive(bool active)
        {
            m_HeadHint.SetActive(active);
        }

        public void SetVideoButtonActive(bool active)
        {
            m_VideoButton.SetActive(active);
        }

        /// <summary>One button a challenge played, with its country's flag; the buttons left over hide.</summary>
        public void SetChallengeButtons(List<ChallengeData> datas)
        {
            for (int i = 0; i < m_ChallengeButtons.Length; i++)
            {
                bool tShow = i < datas.Count;
                m_ChallengeButtons[i].gameObject.SetActive(tShow);
                if (tShow)
                {
                    CocoSprite.SetSprite(m_ChallengeButtons[i], "flag_" + datas[i].countrySimpleName);
                }
            }
        }

        public void SetStarPosition(Vector3 pos, Vector3 offset)
        {
            m_Star.position = pos + offset;
        }

        public void UpateSceneLock()
        {
            foreach (GameMapSceneButton tButton in m_SceneButtons)
            {
                tButton.UpdateLock();
            }
        }
    }
}
