using System;
using TabTale;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The lock of a move in the list. A move sold in the store stays locked (its lock shown) until its product is
    /// bought; asked to work while locked it opens the store offer of that product, and once the product is bought it
    /// hides its lock and releases the move it was asked for (OnReleased).
    /// </summary>
    public class GameButtonStateControl : GameView
    {
        [Inject]
        public CocoStoreControl storeControl { get; set; }

        [Inject]
        public CocoStoreUpdateStateSignal storeUpdateStateSignal { get; set; }

        public Action OnReleased;

        protected CocoLockableItemData m_ItemData;
        bool m_WaitRelease;

        public bool IsPurchased
        {
            get { return m_ItemData.lockType == CocoLockType.None || storeControl.IsPurchased(m_ItemData.storeProductId); }
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            storeUpdateStateSignal.AddListener(OnStoreUpdateState);
        }

        protected override void RemoveListeners()
        {
            storeUpdateStateSignal.RemoveListener(OnStoreUpdateState);
            base.RemoveListeners();
        }

        public void InitState(CocoLockableItemData itemData, CocoDressStateModel dressStateModel)
        {
            m_ItemData = itemData;
            gameObject.SetActive(!IsPurchased);
        }

        public void Work()
        {
            m_WaitRelease = true;
            CocoMainController.Instance.ShowMiniStorePopup(m_ItemData.storeProductId, CocoMiniStoreOpenType.ItemClickMiniStore);
        }

        void OnStoreUpdateState()
        {
            if (!IsPurchased)
                return;
            gameObject.SetActive(false);
            if (m_WaitRelease)
            {
                m_WaitRelease = false;
                OnReleased();
            }
        }
    }

    /// <summary>
    /// A lock that a bonus can lift: each move used this way is counted once for the doubled reward.
    /// </summary>
    public class GameBounsButtonStateControl : GameButtonStateControl
    {
        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        public void OnBounsWork()
        {
            if (recordStateModel.BounsItemList.Contains(m_ItemData.itemId))
                return;
            recordStateModel.BounsItemList.Add(m_ItemData.itemId);
            recordStateModel.BounsCount = recordStateModel.BounsItemList.Count;
        }
    }

    /// <summary>
    /// The Next button of the dance design: shown once the routine is filled.
    /// </summary>
    public class GameDanceNextButton : CocoUINormalButton
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
