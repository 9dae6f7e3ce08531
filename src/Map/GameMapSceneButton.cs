using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// A scene on the map. A click enters the scene through GameMapSceneButtonSignal; while the scene is locked its
    /// lock icon shows and a click opens the main store instead.
    /// </summary>
    public class GameMapSceneButton : CocoUINormalButton
    {
        [SerializeField]
        CocoSceneID m_SceneID;

        [SerializeField]
        GameObject m_LockIcon;

        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        [Inject]
        public GameMapSceneButtonSignal MapSceneSignal { get; set; }

        protected override void Start()
        {
            base.Start();
            UpdateLock();
        }

        public void UpdateLock()
        {
            m_LockIcon.SetActive(gameGlobalData.IsSceneLock(m_SceneID));
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (gameGlobalData.IsSceneLock(m_SceneID))
            {
                CocoMainController.ShowPopup(CocoStoreKey.MainStorePopupPath, IModalMaskType.NonMasked, CocoAudioID.None);
            }
            else
            {
                MapSceneSignal.Dispatch(m_SceneID);
            }
        }
    }
}
