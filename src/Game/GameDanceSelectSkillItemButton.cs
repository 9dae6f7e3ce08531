/*
 * Defines the slot kinds and the selection slot that holds one chosen dance move. A slot's lock
 * follows its serialized flag unless the UltimateDance product is bought, and it is recomputed on
 * start and on each store update; locked slots show a mask and a lock icon and open the store
 * popup when clicked or filled. Filling or clearing a slot toggles its icon and makes the owning
 * GameDanceSelectDanceUIControl re-check completion. Dragging the slot's icon away from its spot
 * clears the slot, while releasing it near the start sends it back. InitDanceSkillUI turns a slot
 * into a display that ignores clicks, presses and drags.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using ZenmeNia;
using UnityEngine.EventSystems;

namespace Game {

    /// <summary>
    /// IsFillOver treats only common slots as required; slots of the other kinds may stay empty.
    /// </summary>
    public enum SkillItemType
    {
        common,
        special,
        moonwalk,
        midiwalk,
        ultimatedance
    }


    public class GameDanceSelectSkillItemButton : CocoUINormalButton,IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        [SerializeField]
        Image m_Icon;

        [SerializeField]
        protected GameObject m_Lock;
        [SerializeField]
        bool m_IsLock;

        [SerializeField]
        GameObject m_Tip;

        [SerializeField]
        GameDanceSelectDanceUIControl m_SelectDanceUIControl;
        [SerializeField]
        Image m_FillImage;

        [SerializeField]
        GameObject m_FillMask;

        [SerializeField]
        GameObject m_DeleteBtn;
        [SerializeField]
        SkillItemType _type;
        public SkillItemType Type { get { return _type; } }
        bool m_IsTip;
        bool m_IsFill;

        GameSkillsData m_SkillData;
        /// <summary>
        /// int.MaxValue means no fill tween has been started yet, and StopFillTip then only resets
        /// the bar.
        /// </summary>
        int m_FillUniqueId = int.MaxValue;

        [Inject]
        public CocoStoreUpdateStateSignal  storeUpdateStateSignal { get; set; }

        protected override void Start()
        {
            base.Start();
            Init();
        }

        /// <summary>
        /// Store updates recompute the lock, since buying UltimateDance unlocks every slot.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();

            
            storeUpdateStateSignal.AddListener(OnStoreUpdateState);
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            storeUpdateStateSignal.RemoveListener(OnStoreUpdateState);
        }

        void OnStoreUpdateState()
        {
            ChangeStatus();
        }




        public GameSkillsData SkillData {
            get { return m_SkillData; }
        }


        /// <summary>
        /// Records the drag home positions before any drag can start, then applies the lock state
        /// so the mask and lock visuals match the store.
        /// </summary>
        void Init()
        {
            m_StartPos = m_DragTrans.position;
            m_StartLocalPos = m_DragTrans.localPosition;
            m_Icon.gameObject.SetActive(IsFill);
            m_Tip.SetActive(m_IsTip);

            ChangeStatus();
        }

        /// <summary>
        /// Keeps m_IsTip so that a drag can hide the tip and restore it afterwards.
        /// </summary>
        public void SetTipActive(bool isActive)
        {
            m_IsTip = isActive;
            m_Tip.gameObject.SetActive(m_IsTip);
        }

        [Inject]
        public CocoStoreControl m_StoreControl { get; set; }

        /// <summary>
        /// A purchase sets m_IsLock itself to false, so later calls keep the slot unlocked.
        /// Otherwise the current flag is re-applied, which refreshes the mask and lock visuals.
        /// </summary>
        void ChangeStatus()
        {
            if (m_StoreControl.IsPurchased(CocoStoreID.UltimateDance) == true)
            {
                IsLock = false;
            }
            else
            {
                IsLock = m_IsLock;
            }
        }

        /// <summary>
        /// Every assignment, even to the same value, toggles the icon, asks the UI control to
        /// re-check completion and calls OnFillStateChange, so m_SelectDanceUIControl must be
        /// assigned in the inspector.
        /// </summary>
        public bool IsFill
        {
            get { return m_IsFill; }
            set {
                m_IsFill = value;
                m_Icon.gameObject.SetActive(IsFill);
                m_SelectDanceUIControl.ShowPlayDanceButton();
                OnFillStateChange(m_IsFill);
            } 
        }
        protected virtual void OnFillStateChange(bool value)
        { 
        
        }
        /// <summary>
        /// The fill mask and lock icon are shown exactly while the slot is locked.
        /// </summary>
        public bool IsLock
        {
            get { return m_IsLock; }
            set {
                m_IsLock = value;
                m_FillMask.SetActive(m_IsLock);

                m_Lock.SetActive(m_IsLock);
               OnLockChange(value);
            }
        }

        protected virtual void OnLockChange(bool value) { }

        public Vector3 GetIconPos()
        {
            return m_Icon.transform.position;
        }


        /// <summary>
        /// On a locked slot this opens the UltimateDance mini store and changes nothing. On an
        /// unlocked slot it replaces any earlier move, and IsFill is assigned last so its callbacks
        /// see the new data and sprite.
        /// </summary>
        public void AddSkill(GameSkillsData skillData, Sprite sprite)
        {
            if (IsLock) {

                CocoMainController.Instance.ShowMiniStorePopup(CocoStoreID.UltimateDance, CocoMiniStoreOpenType.ItemClickMiniStore);
            }
            else{
                m_SkillData = skillData;
                m_Icon.sprite = sprite;
                IsFill = true;
            }
        }

        /// <summary>
        /// SkillData is still set while the IsFill callbacks run and is cleared only after them.
        /// </summary>
        public void RemoveSkill()
        {
            m_Icon.sprite = null;
            IsFill = false;
            m_SkillData = null;
        }

        //============================拖动===========================
        [SerializeField]
        bool m_EnableBackAnimation;

        /// <summary>
        /// Guards against a second drag start and ignores moves or ends that arrive without a
        /// start.
        /// </summary>
        protected bool m_InDrag;
        [SerializeField]
        protected Transform m_DragTrans;

        /// <summary>
        /// The world position is used for the drop test, and the local position restores the icon
        /// under the slot.
        /// </summary>
        protected Vector3 m_StartPos;
        protected Vector3 m_StartLocalPos;

        [SerializeField]
        Transform m_DragParent;

        bool m_TipStatus;
        bool m_IsDanceSkillUI = false;
        /// <summary>
        /// The start position is re-read on each drag so the drop box follows the slot if the
        /// layout has moved.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (m_IsDanceSkillUI == true)
            {
                return;
            }

            m_StartPos = m_DragTrans.position;
            OnCCDragStart(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (m_IsDanceSkillUI == true) return;
            OnCCDragMove(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (m_IsDanceSkillUI == true)
        {
            return;
        }
            OnCCDragEnd(eventData);
        }

        /// <summary>
        /// Moves the icon under m_DragParent so it can travel outside the slot, clears the press
        /// state, and hides the tip and delete button for the duration of the drag.
        /// </summary>
        void OnCCDragStart(PointerEventData eventData)
        {
            if (m_InDrag)
                return;
            m_InDrag = true;
            OnButtonPress(false);
            m_DragTrans.parent = m_DragParent;
            SaveDragStatus();
        }

        void SaveDragStatus()
        {
            m_TipStatus = m_IsTip;
            m_Tip.SetActive(false);
            m_DeleteBtn.SetActive(false);
        }

        void ResetDragStatus()
        {
            m_Tip.SetActive(m_TipStatus);
            m_DeleteBtn.SetActive(true);
        }

        void OnCCDragMove(PointerEventData eventData)
        {
            if (!m_InDrag)
                return;
            m_DragTrans.position = CCTool.GetScreenToUIWorldPos(eventData.position);
        }

        void OnCCDragEnd(PointerEventData eventData)
        {
            StopDrag(eventData);
        }

        /// <summary>
        /// The drop box is 2 by 2 world units centred on the start. Starting at (0, 0), a release
        /// at (0.8, -0.5) sends the icon back, while a release at (1.2, 0) clears the slot. The
        /// clear path snaps the icon home at once, and the tip stays hidden because the slot is now
        /// empty.
        /// </summary>
        void StopDrag(PointerEventData eventData)
        {
            if (!m_InDrag)
                return;

            var rect = new Rect(m_StartPos.x - 1f, m_StartPos.y - 1f, 2f, 2f);
            if (rect.Contains(m_DragTrans.position))//放在原来的位置
            {
                StartCoroutine(IMoveBack());
            }
            else
            {//闪现的消失
                RemoveSkill();
                m_DragTrans.parent = transform;
                m_DragTrans.localPosition = m_StartLocalPos;
                m_DeleteBtn.SetActive(true);
                m_InDrag = false;
            }
        }

        /// <summary>
        /// Touch is turned off only if it was on, and is turned back on only in that case, so an
        /// outer lock is not lifted. The return time is distance divided by 30, so 1.5 units of
        /// distance give 0.05 s.
        /// </summary>
        IEnumerator IMoveBack()
        {
            bool _MainTouchEnable = CocoMainController.Instance.TouchEnable;
            // Reparents before moving so that m_StartLocalPos is again relative to the slot.
            m_DragTrans.parent = transform;
            if (_MainTouchEnable)
            {
                CocoMainController.Instance.TouchEnable = false;
            }

            if (m_EnableBackAnimation)
            {
                //回退到原来的位置
                float time = Vector3.Distance(m_DragTrans.position, m_StartPos) / 30f;
                CCAction.MoveLocal(m_DragTrans.gameObject, m_StartLocalPos, time, LeanTweenType.linear);
                yield return new WaitForSeconds(time);
            }
            else
            {
                m_DragTrans.localPosition = m_StartLocalPos;
            }

            if (_MainTouchEnable)
            {
                CocoMainController.Instance.TouchEnable = true;
            }
            OnMoveBackFinish();
        }

        void OnMoveBackFinish()
        {
            ResetDragStatus();
            m_InDrag = false;
            OnButtonPress(false);
        }




        /// <summary>
        /// A locked slot opens the store popup, while a click on an unlocked slot does nothing
        /// here.
        /// </summary>
        protected override void OnClick()
        {
            if (m_IsDanceSkillUI == true)
            {
              return;
            }

            if (IsLock) {
                CocoMainController.Instance.ShowMiniStorePopup(CocoStoreID.UltimateDance, CocoMiniStoreOpenType.ItemClickMiniStore);
            }
        }

        /// <summary>
        /// Press visuals show only on locked slots, and display-mode slots ignore presses.
        /// </summary>
        protected override void OnButtonPress(bool press)
        {
            if (m_IsDanceSkillUI == true)
            {
                return;
            }

            if (IsLock) {
                base.OnButtonPress(press);
            }
        }

        /// <summary>
        /// Tweens the bar from 0 to 1 over the move's AniTime and keeps the tween id. m_SkillData
        /// must be set, which ShowCurSkill ensures by calling this only on filled slots.
        /// </summary>
        public void StartFillTip()
        {
            m_FillUniqueId = LeanTween.value(gameObject, (value =>
            {
                m_FillImage.fillAmount = value;
            }), 0, 1, m_SkillData.AniTime).uniqueId;
        }

        /// <summary>
        /// Cancels the tween without its completion callback, then empties the bar.
        /// </summary>
        public void StopFillTip()
        {
            if (m_FillUniqueId != int.MaxValue)
            {
                LeanTween.cancel(gameObject,m_FillUniqueId,false);
            }
            m_FillImage.fillAmount = 0;
        }

        /// <summary>
        /// Display-only mode: input is ignored and the tip and delete button stay hidden.
        /// </summary>
        public void InitDanceSkillUI()
        {
            m_IsDanceSkillUI = true;
            m_DeleteBtn.SetActive(false);
            m_Tip.SetActive(false);
        }
    }
}
