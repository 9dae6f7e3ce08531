/*
 * Runs the dance-move selection screen. It fills a scroll list with one list button per move
 * config for the current role's gender. It slides the selection panels in when the contest step
 * becomes DesignDance and out for any other step. It also tracks the row of selection slots found
 * under m_SelectSkillTrans. A list button's click or drop arrives through
 * GameDanceSkillItemBtnClickSignal, and OnDanceSkillBtnClick then flies that button's drag image
 * to the target slot and fills it. Each change to a slot's fill state calls back into
 * ShowPlayDanceButton, which enables the show and next buttons once every unlocked common slot is
 * filled; SaveSelectSkill copies filled slots into ContestData and ShowCurSelectSkill replays them
 * in slot order.
 */
using ZenmeNia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FTUEShowEffectSignal : strange.extensions.signal.impl.Signal { }

namespace Game
{
    /// <summary>
    /// 选舞步Button点击后Signal
    /// </summary>
    public class GameDanceSkillItemBtnClickSignal : ZenmeNia.CocoSignal<GameDanceSkillListItemButton, GameDanceSelectSkillItemButton> { }

    public class GameDanceSelectDanceUIControl : TabTale.GameView
    {

        [SerializeField]
        CocoScrollControl m_SkillItemScroll;
        [SerializeField]
        GameDanceShowSkillButton m_ShowSkillBtn;

        [SerializeField]
        GameObject _musicButton;

        /// <summary>
        /// 记录选择的舞步小标签
        /// </summary>
        Dictionary<string, List<CocoRoleDressItemHolder>> m_CategoryItemDic = new Dictionary<string, List<CocoRoleDressItemHolder>>();

        [Inject]
        public GameDanceSkillItemBtnClickSignal danceSkillItemBtnClickSignal { get; set; }

        [Inject]
        public ContestStepControlSignal stepSignal { get; set; }

        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        [Inject]
        public ContestData contestData { get; set; }

        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        [Inject]
        public ContestGlobalData ContestGlobalData { get; set; }

        /// <summary>
        /// Three subscriptions: list-button clicks or drops fill a slot, store updates re-run
        /// ShowPlayDanceButton because a purchase can unlock slots and so change the completion
        /// check, and contest step changes drive the panel slide in or out.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();
            danceSkillItemBtnClickSignal.AddListener(OnDanceSkillBtnClick);
            m_UpdateStoreStateSingal.AddListener(ShowPlayDanceButton);

            stepSignal.AddListener(ContstStepCommond);
        }

        /// <summary>
        /// Removes the same three handlers that AddListeners registered, before the base teardown
        /// runs.
        /// </summary>
        protected override void RemoveListeners()
        {
            danceSkillItemBtnClickSignal.RemoveListener(OnDanceSkillBtnClick);
            m_UpdateStoreStateSingal.RemoveListener(ShowPlayDanceButton);

            stepSignal.RemoveListener(ContstStepCommond);
            base.RemoveListeners();
        }

        /// <summary>
        /// Only DesignDance shows the panels; any other step hides them, and hiding also stops a
        /// running replay.
        /// </summary>
        void ContstStepCommond(ContestStep step)
        {
            bool isShow = step == ContestStep.DesignDance;
            if (isShow)
            {
                ShowSkillUI();
            }
            else
            {
                HideSkillUI();
            }
        }

        protected override void Start()
        {
            base.Start();
            Init();
            // Starts every panel at its hidden position so the first ShowSkillUI slides them in from
            // off screen.
            m_SelectSkillTrans.transform.SetLocal_Y(hidePosY);
            m_SkillsTrans.transform.SetLocal_Y(hideSkillY);
            m_BackToStage.transform.SetLocal_X(hideSideX);
            m_SelectDone.transform.SetLocal_X(hideSideX1);
            _musicButton.transform.SetLocal_X(hideSideX);
        }

        /// <summary>
        /// Can be called more than once: slot lookup and list creation each skip their work once
        /// done, while the back button's children are re-evaluated on every call.
        /// </summary>
        public void Init()
        {
            InitSkillSelectItem();
            InitSkillItems();

            InitBackButton();
        }

        /// <summary>
        /// Relies on child order: child 0 is shown only after the first-time flow has finished, and
        /// child 1 is hidden in both cases.
        /// </summary>
        private void InitBackButton()
        {
            if (contestData.FirstTimeFlowFinished == false)
            {
                m_BackToStage.transform.GetChild(0).gameObject.SetActive(false);
                m_BackToStage.transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                m_BackToStage.transform.GetChild(0).gameObject.SetActive(true);
                m_BackToStage.transform.GetChild(1).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Slots in the order GetComponentsInChildren returns them, which decides the fill target
        /// of a click, the save order and the replay order. The array stays null until
        /// InitSkillSelectItem runs, so the slot queries below must run after Init.
        /// </summary>
        GameDanceSelectSkillItemButton[] m_SelectSkills;

        [SerializeField]
        GameDanceNextButton m_NextBtn;

        void InitSkillSelectItem()
        {
            if (m_SelectSkills == null)
            {
                m_SelectSkills = m_SelectSkillTrans.GetComponentsInChildren<GameDanceSelectSkillItemButton>();
            }
        }

        /// <summary>
        /// Converts the screen point through the UI camera and returns the first unlocked slot
        /// whose hit box holds it, or null. Filled slots are not skipped, so a drop can replace a
        /// slot's move.
        /// </summary>
        public GameDanceSelectSkillItemButton GetTouchSelectSkillItem(Vector3 position)
        {
            var worldPos = CocoMainController.UICamera.ScreenToWorldPoint(position);
            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsLock == false)
                {
                    // The hit box is 1 wide and 2 tall in world units, centred on the slot.
                    // Example: a slot at (3, 0) accepts x from 2.5 up to 3.5 and y from -1 up to
                    // 1; z is ignored.
                    var rect = new Rect(m_SelectSkills[i].transform.position.x - 0.5f, m_SelectSkills[i].transform.position.y -1f, 1f, 2f);
                    if (rect.Contains(worldPos))
                    {
                        return m_SelectSkills[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Despite the name, this returns the first slot in order that is not filled, locked or
        /// not, and returns null once all slots are full. A click targets this slot; if the slot is
        /// locked, AddSkill opens the store popup instead of filling it.
        /// </summary>
        public GameDanceSelectSkillItemButton GetLastSelectSkill()
        {
            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsFill == false)
                {
                    return m_SelectSkills[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Adds each filled, unlocked slot's move to ContestData in slot order; a locked slot is
        /// left out even when it holds a move.
        /// </summary>
        public void SaveSelectSkill()
        {
            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsLock == false && m_SelectSkills[i].IsFill == true)
                {
                    contestData.AddSelectSkill(m_SelectSkills[i].SkillData);
                }
            }
        }

        /// <summary>
        /// Returns true when no slot is at once empty, unlocked and common. Locked slots and
        /// non-common kinds never block, and an empty array gives true. Example: common filled,
        /// common empty but locked, special empty gives true.
        /// </summary>
        public bool IsFillOver()
        {
            bool isFillOver = true;
            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsFill == false && m_SelectSkills[i].IsLock == false && m_SelectSkills[i].Type == SkillItemType.common)
                {
                    isFillOver = false;
                    break;
                }
            }
            return isFillOver;
        }

        [Inject]
        public CocoStoreUpdateStateSignal m_UpdateStoreStateSingal { get; set; }

        /// <summary>
        /// Called whenever a slot's IsFill is assigned and on store updates, so the show button's
        /// grey state and the next button always follow IsFillOver.
        /// </summary>
        public void ShowPlayDanceButton()
        {
            bool isFillOver = IsFillOver();
            m_ShowSkillBtn.ChangeButtonStatus(isFillOver);
            if (isFillOver == true)
            {
                m_NextBtn.Show();
            }
            else
            {
                m_NextBtn.Hide();
            }
        }


        void FlyToSkillParent(GameSkillsData skillData, Image image, GameDanceSelectSkillItemButton button)
        {
            StartCoroutine(ShowFlyToSkillParent(skillData,image,button));
        }

        /// <summary>
        /// Touch input is off for the 0.2 s flight, and the wait matches the tween length. The
        /// image moves to the slot icon's world position and shrinks to 0.75. It is then snapped
        /// back to its local origin at scale 1 so the list button shows it unchanged, and only
        /// after that is the slot filled with the image's sprite.
        /// </summary>
        IEnumerator ShowFlyToSkillParent(GameSkillsData skillData, Image image, GameDanceSelectSkillItemButton button)
        {
            CocoMainController.Instance.TouchEnable = false;
            LeanTween.move(image.gameObject, button.GetIconPos(), 0.2f);
            LeanTween.scale(image.gameObject, Vector3.one * 0.75f, 0.2f);
            yield return new WaitForSeconds(0.2f);

            image.transform.localPosition = Vector3.zero;
            image.transform.localScale = Vector3.one;
            button.AddSkill(skillData,image.sprite);

            // If AddSkill refused because the slot is locked, the slot is still empty and every
            // tip turns off.
            SetCurSelectTip(button);
            CocoMainController.Instance.TouchEnable = true;
        }

        /// <summary>
        /// Leaves at most one tip on: the given slot's tip, and only when that slot is filled.
        /// </summary>
        void SetCurSelectTip(GameDanceSelectSkillItemButton button)
        {
            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsFill == true && m_SelectSkills[i] == button)
                {
                    m_SelectSkills[i].SetTipActive(true);
                }
                else
                {
                    m_SelectSkills[i].SetTipActive(false);
                }

            }
        }

        /// <summary>
        /// A non-empty list is what marks the list as built; InitSkillItems returns early on later
        /// calls.
        /// </summary>
        List<GameDanceSkillListItemButton> m_ButtonList = new List<GameDanceSkillListItemButton>();
        /// <summary>
        /// Holds the first config's button so the first-play tip can be shown on it.
        /// </summary>
        GameDanceSkillListItemButton m_FirstSkillButton = null;
        void InitSkillItems()
        {
            if (m_ButtonList.Count != 0) return;

            // The scroll takes this control's width capped at 1500: a 1920-wide UI gives 1500,
            // while a 1334-wide UI keeps 1334.
            float width = gameObject.GetComponent<RectTransform>().GetWidth();


            width = Mathf.Min(width, 1500);
            m_SkillItemScroll.GetComponent<RectTransform>().SetWidth(width);

            //开始Scroll滑动后就胡乱拖动舞步图片在UI中随便乱飞
            m_SkillItemScroll.ScrollRect.enabled = false;
            m_SkillItemScroll.Clear();

            List<GameSkillsData> datas = null;

            // Girls and boys use separate move config lists.
            if (gameGlobalData.CurRoleIsGirl)
                datas = ContestGlobalData.GameSkillsConfigDatas_Girl;
            else
                datas = ContestGlobalData.GameSkillsConfigDatas_Boy;

            m_ButtonList.Clear();
            // With a null config list no buttons are created, the list stays empty, and a later
            // Init will try to build it again.
            if (datas != null )
            {
                for (int i = 0; i < datas.Count; i++)
                {
                    GameDanceSkillListItemButton button = GameDanceSkillListItemButton.Create(this, datas[i], m_SkillItemScroll.GridGroup.transform);
                    if (i == 0) m_FirstSkillButton = button;
                    m_ButtonList.Add(button);
                }
            }

            // The first-play tip needs at least one move config; with an empty or null list
            // m_FirstSkillButton stays null and no tip shows.
            if (recordStateModel.ShowCompleteTimes == 0 && m_FirstSkillButton != null)
                m_FirstSkillButton.ShowTip();
            
            // Sizes the scroll content only after every button exists, and scrolling is re-enabled
            // only after that.
            m_SkillItemScroll.InitSize();
            m_SkillItemScroll.SetGridEnable(true);

            m_SkillItemScroll.ScrollRect.enabled = true;
        }

        /// <summary>
        /// Handle to the running replay so StopCurSelectSkill can cancel it.
        /// </summary>
        Coroutine m_ShowCurSelectCoroutine;
        /// <summary>
        /// Looked up from the parents on the first replay and cached after that.
        /// </summary>
        ContestSceneManager contestSceneManage;
        /// <summary>
        /// Stops any earlier replay first, which also zeroes every fill bar, so two replays never
        /// overlap.
        /// </summary>
        public void ShowCurSelectSkill()
        {
            StopCurSelectSkill();
            m_ShowCurSelectCoroutine = StartCoroutine(ShowCurSkill());
        }

        /// <summary>
        /// Walks the slots in order and skips empty ones. For each filled slot it plays the move in
        /// the scene, runs that slot's fill bar and waits the move's AniTime; filled slots with
        /// AniTime 2 and 3 take 5 s in total. Fill bars stay full after the last slot until
        /// StopCurSelectSkill runs.
        /// </summary>
        public IEnumerator ShowCurSkill()
        {
            if (contestSceneManage == null)
                contestSceneManage = GetComponentInParent<ContestSceneManager>();

            for (int i = 0; i < m_SelectSkills.Length; i++)
            {
                if (m_SelectSkills[i].IsFill == true)
                {
                    contestSceneManage.ShowCurSkill(m_SelectSkills[i].SkillData);
                    m_SelectSkills[i].StartFillTip();
                    yield return new WaitForSeconds(m_SelectSkills[i].SkillData.AniTime);
                }
            }
        }

        /// <summary>
        /// Handles a call made before Init through the null check on the slots. It zeroes the fill
        /// bar of every slot and every list button under the scroll, including the bar a click
        /// started.
        /// </summary>
        public void StopCurSelectSkill()
        {
            if (m_ShowCurSelectCoroutine != null)
            {
                StopCoroutine(m_ShowCurSelectCoroutine);
            }

            if (m_SelectSkills != null)
            {
                for (int i = 0; i < m_SelectSkills.Length; i++)
                {
                    m_SelectSkills[i].StopFillTip();
                }
            }

            var skillBtns = m_SkillItemScroll.GetComponentsInChildren<GameDanceSkillListItemButton>();
            for (int i = 0; i < skillBtns.Length; i++)
            {
                skillBtns[i].StopFillTip();
            }
        }
        /// <summary>
        /// Shown/hidden local positions for the slide tweens; Start also places the panels at the
        /// hide values.
        /// </summary>
        const float showPosY = -73f;
        const float hidePosY = 84;

        const float showSkillY = 40;
        const float hideSkillY = -200;

        /// <summary>
        /// m_BackToStage and _musicButton share this left-side pair, while m_SelectDone uses the
        /// right-side pair with the opposite signs.
        /// </summary>
        const float showSideX = 64;
        const float hideSideX = -200;

        const float showSideX1 = -75;
        const float hideSideX1 = 200;

        [SerializeField]
        GameObject m_SelectSkillTrans;
        [SerializeField]
        GameObject m_SkillsTrans;
        [SerializeField]
        GameObject m_BackToStage;
        [SerializeField]
        GameObject m_SelectDone;
        /// <summary>
        /// All five elements tween at once over 0.5 s with easeOutBack, so each overshoots a little
        /// before it settles.
        /// </summary>
        public void ShowSkillUI()
        {
            LeanTween.moveLocalY(m_SelectSkillTrans, showPosY, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalY(m_SkillsTrans, showSkillY, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(m_BackToStage, showSideX, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(m_SelectDone, showSideX1, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(_musicButton, showSideX, 0.5f).setEase(LeanTweenType.easeOutBack);
        }

        /// <summary>
        /// Stops the replay and clears the fill bars before the panels slide out.
        /// </summary>
        public void HideSkillUI()
        {
            StopCurSelectSkill();
            LeanTween.moveLocalY(m_SelectSkillTrans, hidePosY, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalY(m_SkillsTrans, hideSkillY, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(m_BackToStage, hideSideX, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(m_SelectDone, hideSideX1, 0.5f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(_musicButton, hideSideX, 0.5f).setEase(LeanTweenType.easeOutBack);
        }

        /// <summary>
        /// A null slot means a click found no empty slot, and nothing happens then. Clicks and
        /// drops both end up here, and the list button's m_DragImage is what flies.
        /// </summary>
        void OnDanceSkillBtnClick(GameDanceSkillListItemButton button,GameDanceSelectSkillItemButton selectButton)
        {
            if (selectButton != null)
            {
                FlyToSkillParent(button.DanceSkillData,button.m_DragImage, selectButton);
            }
        }
    }
}
