using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// Runs the contest: the current role comes on the stage as the main dancer of the player's team, then the player
    /// designs the routine (step DesignDance). The play button previews it; Next saves it and dances it (step
    /// PlayDance): countdown, then each move in turn with its progress bar, then back to the design. Back
    /// leaves for the map, as the back key does.
    /// </summary>
    public class ContestSceneManager : GameGenericSceneBase
    {
        [SerializeField]
        Transform m_Stage;
        [SerializeField]
        Transform m_EffectRoot;
        [SerializeField]
        Transform m_CategoryRoot;
        [SerializeField]
        GameDanceSelectDanceUIControl m_SelectDanceUI;
        [SerializeField]
        ContestPlayDanceUIControl m_PlayDanceUI;
        [SerializeField]
        ContestEffectControl m_EffectControl;

        [Inject]
        public ContestData contestData { get; set; }

        [Inject]
        public ContestStepControlSignal stepSignal { get; set; }

        [Inject]
        public CocoUIButtonClickSignal buttonClickSignal { get; set; }

        [Inject]
        public AnimationConfigData animationConfigData { get; set; }

        protected override void AddListeners()
        {
            base.AddListeners();
            buttonClickSignal.AddListener(OnButtonClick);
        }

        protected override void RemoveListeners()
        {
            buttonClickSignal.RemoveListener(OnButtonClick);
            base.RemoveListeners();
        }

        protected override void initCharacter()
        {
            base.initCharacter();
            m_CurRole.transform.SetParent(m_Stage, false);
            m_CurRole.transform.localPosition = Vector3.zero;
            m_CurRole.transform.localScale = Vector3.one;
            ContestDancerControl dancer = m_CurRole.gameObject.AddComponent<ContestDancerControl>();
            contestData.MyTeam.Add(dancer);
            contestData.MyTeam.MainDancerControl = dancer;
        }

        /// <summary>
        /// The role leaves the team and goes back to the role control.
        /// </summary>
        protected override void cleanCharacter()
        {
            Destroy(contestData.MyTeam.MainDancerControl);
            contestData.MyTeam.Clear();
            contestData.MyTeam.MainDancerControl = null;
            base.cleanCharacter();
        }

        protected override void initUI()
        {
            foreach (ContestCategory category in Enum.GetValues(typeof(ContestCategory)))
            {
                ContestCategoryButton.Create(category, m_CategoryRoot);
            }
            m_EffectControl.SetEffectRoot(m_EffectRoot);
        }

        protected override void OnLoadingFinished()
        {
            StartCoroutine(StartDesignDance());
        }

        /// <summary>
        /// A frame later, once every view of the scene has started in its own place.
        /// </summary>
        IEnumerator StartDesignDance()
        {
            yield return null;
            stepSignal.Dispatch(ContestStep.DesignDance);
        }

        void OnButtonClick(CocoUINormalButton button)
        {
            switch (button.ButtonKey)
            {
                case "Play":
                    m_SelectDanceUI.ShowCurSelectSkill();
                    break;
                case "Next":
                    contestData.SelectSkills.Clear();
                    contestData.CurPlayerEffectData = new List<GameSceneEffectData>();
                    m_SelectDanceUI.SaveSelectSkill();
                    StartCoroutine(PlayDance());
                    break;
                case "Back":
                    OnBackButtonClick();
                    break;
            }
        }

        IEnumerator PlayDance()
        {
            stepSignal.Dispatch(ContestStep.PlayDance);
            yield return m_PlayDanceUI.ShowCountDown();
            m_PlayDanceUI.ShowProgress();
            List<GameSkillsData> skills = contestData.SelectSkills;
            for (int i = 0; i < skills.Count; i++)
            {
                ShowCurSkill(skills[i]);
                for (float time = 0; time < skills[i].AniTime; time += Time.deltaTime)
                {
                    m_PlayDanceUI.SetProgress(i, time / skills[i].AniTime);
                    yield return null;
                }
                m_PlayDanceUI.SetProgress(i, 1);
            }
            m_PlayDanceUI.HideProgress();
            stepSignal.Dispatch(ContestStep.DesignDance);
        }

        public void ShowCurSkill(GameSkillsData skill)
        {
            contestData.MyTeam.MainDancerControl.Play(animationConfigData.GetCCAnimationData(skill.AnimName));
        }
    }
}
