/*
 * List entry for one dance move, made from a prefab by
 * GameDanceSelectDanceUIControl.InitSkillItems and wired to that control. A click fills the first
 * empty selection slot, and a drag that ends over an unlocked slot fills that slot; both do this
 * by dispatching GameDanceSkillItemBtnClickSignal with the target slot. Every list button hears
 * that signal, and only the ones whose move name matches start their draining fill bar. If a child
 * GameButtonStateControl reports the move as not purchased, a click or drag runs its purchase flow
 * instead.
 */
using ZenmeNia;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

namespace Game
{
    public class GameDanceSkillListItemButton : CocoScrollDragButton
    {
        private const string DanceSkillItemPrefabsPath = "SelectDance/Skill_ItemParent";

        [SerializeField]
        Image m_Icon;

        [SerializeField]
        Image m_DragIcon;

        [SerializeField]
        Image m_IconTip;

        GameSkillsData m_DanceSkillData;
        GameDanceSelectDanceUIControl m_DanceSelectUIControl;
        /// <summary>
        /// Read by the control's fly animation, which moves this image to the target slot.
        /// </summary>
        public Image m_DragImage;
        [SerializeField]
        GameObject m_Tip;

        //====================================买舞步有关======================
        protected GameButtonStateControl m_ButtonState;
        


        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        [Inject]
        public GameDanceSkillItemBtnClickSignal danceSkillItemBtnClick { get; set; }

        /// <summary>
        /// Sets the data and owner right after instantiating, before anything reads them.
        /// </summary>
        public static GameDanceSkillListItemButton Create(GameDanceSelectDanceUIControl uiControl, GameSkillsData skillData, Transform parent)
        {
            var button = CocoLoad.Instantiate<GameDanceSkillListItemButton>(DanceSkillItemPrefabsPath, parent, CocoLoad.TransStayOption.Non);
            button.InitInfo(uiControl, skillData);
            return button;
        }

        public GameSkillsData DanceSkillData
        {
            get { return m_DanceSkillData; }
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            danceSkillItemBtnClick.AddListener(OnDanceSkillItemBtnClick);
        }

        protected override void RemoveListeners()
        {
            danceSkillItemBtnClick.RemoveListener(OnDanceSkillItemBtnClick);
            base.RemoveListeners();
        }

        /// <summary>
        /// Each instance stops its bar and hides its first-play tip on any dispatch. The match is
        /// by AnimName, so every config sharing that name animates.
        /// </summary>
        void OnDanceSkillItemBtnClick(GameDanceSkillListItemButton button, GameDanceSelectSkillItemButton selectButton)
        {
            StopFillTip();
            if (m_Tip != null) m_Tip.SetActive(false);
            if (button.DanceSkillData.AnimName.Equals(DanceSkillData.AnimName))
            {
                StartFillTip();
            }
        }

        public void ShowTip()
        {
            if (m_Tip != null) m_Tip.SetActive(true);
        }

        void InitInfo(GameDanceSelectDanceUIControl uiControl,GameSkillsData skillData)
        {
            m_DanceSkillData = skillData;
            m_DanceSelectUIControl = uiControl;
            Init();
        }

        /// <summary>
        /// Both icons get the same sprite, and the tip bar starts empty. InitStateControl runs last
        /// because it reads AnimName and LockType.
        /// </summary>
        void Init()
        {
            CocoSprite.SetSprite(m_Icon, m_DanceSkillData.IconPath);
            m_Icon.SetNativeSize();

            CocoSprite.SetSprite(m_DragIcon, m_DanceSkillData.IconPath);
            m_DragIcon.SetNativeSize();
            m_IconTip.fillAmount = 0f;
            InitStateControl();
        }

        /// <summary>
        /// For an owned move this records the "move_" + AnimName achievement and dispatches with
        /// the first empty slot, which may be null and is then ignored by the control.
        /// </summary>
        protected override void OnClick()
        {
            if (m_ButtonState != null && m_ButtonState.IsPurchased == false)
            {
                m_ButtonState.Work();
            }else {

                OnWork();
                danceSkillItemBtnClick.Dispatch(this, m_DanceSelectUIControl.GetLastSelectSkill());

                //如果点击获取奖杯买舞步，且舞步能获取的（还有原价容许值），则执行这个方法
                if (m_ButtonState is GameBounsButtonStateControl)
                {
                    GameBounsButtonStateControl bounsButtonStateControl = (GameBounsButtonStateControl)m_ButtonState;
                    bounsButtonStateControl.OnBounsWork();
                }
            }
        }

        /// <summary>
        /// An unpurchased move starts the purchase flow and ends the drag at once through the base
        /// end handler with null event data, which skips this class's slot lookup.
        /// </summary>
        protected override void OnStartDarg()
        {  
            if (m_ButtonState != null && m_ButtonState.IsPurchased == false)
            {
                m_ButtonState.Work();
                base.OnCCDragEnd(null);
            }
            else {

                OnWork();

                base.OnStartDarg();
            }
        }

        void OnWork()
        {
            string animName = "move_" + m_DanceSkillData.AnimName;
            GameCenterData.Instance.SetDanceAchievements(animName);
        }

        /// <summary>
        /// The direction is decided once per drag, on the first move after the press. If it matches
        /// the scroll view's drag type, this move and later ones go to the scroll view; if it
        /// matches the default drag type, the icon is lifted under the scroll's drag root and the
        /// item drag starts. Later moves either follow the pointer or keep feeding the scroll.
        /// </summary>
        protected override void OnCCDragMove(PointerEventData eventData)
        {
            if (!m_InDrag)
                return;

            // While moving is disabled, every move goes to the scroll view.
            if (!m_EnableMove && m_ScrollView != null) {
                m_ScrollView.OnDrag(eventData);
                return;
            }

            if (CurMoveType == DragMoveType.None)
            {
                CurMoveType = GetMoveType(DragStartPos, eventData.position);
                if (CurMoveType == m_ScrollView.DragType)
                {//开始滑动ScrollView了
                    OnButtonPress(false);
                    if (m_ScrollView != null)
                    {
                        m_ScrollView.OnDragStart(eventData);
                    }
                }
                else if (CurMoveType == m_DefaultDragType)
                {
                    m_DragTrans.SetSiblingIndex(1000);
                    m_DragTrans.SetParent(m_ScrollView.DragRootObj.transform);
                    OnStartDarg();
                }
            }
            else
            {
                if (CurMoveType == m_DefaultDragType)
                {
                    if (m_EnableSetPos)
                        m_DragTrans.position = CCTool.GetScreenToUIWorldPos(eventData.position);
                }
                else
                {
                    m_DragTrans.SetSiblingIndex(startSiblingIndex);
                    if (m_ScrollView != null)
                    {
                        m_ScrollView.OnDrag(eventData);
                    }
                }
            }
        }

        /// <summary>
        /// A drop over an unlocked slot dispatches the signal and waits the same 0.2 s as the
        /// control's fly tween before the base ends the drag; any other drop goes straight to the
        /// base end.
        /// </summary>
        protected override void OnCCDragEnd(PointerEventData eventData)
        {
            var item = m_DanceSelectUIControl.GetTouchSelectSkillItem(eventData.position);
            if (item != null)
            {
                danceSkillItemBtnClick.Dispatch(this,item);
                StartCoroutine(WaitFlyImage(eventData));
                //落在选择的舞步上
            }
            else
            {
                base.OnCCDragEnd(eventData);
            }
        }

        IEnumerator WaitFlyImage(PointerEventData eventData) {
            yield return new WaitForSeconds(0.2f);
            base.OnCCDragEnd(eventData);
        }

        /// <summary>
        /// Restores scale 1 after the icon has returned to the list.
        /// </summary>
        protected override void OnMoveBackFinish()
        {
            base.OnMoveBackFinish();
            m_DragTrans.localScale = Vector3.one;
        }

        int m_FillUniqueId = int.MaxValue;
        /// <summary>
        /// Drains the bar from 1 to 0 over AniTime, the reverse of the slot's filling bar.
        /// </summary>
        void StartFillTip()
        {
            m_FillUniqueId = LeanTween.value(gameObject, (value =>
            {
                m_IconTip.fillAmount = value;
            }), 1, 0, m_DanceSkillData.AniTime).uniqueId;
        }

        public void StopFillTip()
        {
            if (m_FillUniqueId != int.MaxValue)
            {
                LeanTween.cancel(gameObject, m_FillUniqueId, false);
            }
            m_IconTip.fillAmount = 0;
        }

        //================以下为买装备的代码=============
        [Inject]
        public CocoDressStateModel dressStateModel { get; set; }

        /// <summary>
        /// Builds lock data with item id "move_" + AnimName, the UltimateDance product and the
        /// config's lock type. OnReleased is pointed at OnClick, so when it fires the click logic
        /// runs again and takes the owned branch once IsPurchased is true.
        /// </summary>
        private void InitStateControl()
        {
            m_ButtonState = GetComponentInChildren<GameButtonStateControl>();
            if (m_ButtonState == null)
            {
                return;
            }
            CocoLockableItemData itemData = new CocoLockableItemData();
            itemData.itemId = "move_" + m_DanceSkillData.AnimName;
            itemData.storeProductId = CocoStoreID.UltimateDance;
            itemData.lockType = m_DanceSkillData.LockType;
            m_ButtonState.InitState(itemData, dressStateModel);
            m_ButtonState.OnReleased = this.OnClick;
        }



    }
}
