using TabTale;
using UnityEngine;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// Base of every scene: on start it makes the current main role (initCharacter), then the UI (initUI), then
    /// OnLoadingFinished; when the scene is left, cleanUI and cleanCharacter. The back key calls OnBackButtonClick
    /// and a closed popup OnPopupClose.
    /// </summary>
    public class GameGenericSceneBase : GameView
    {
        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        public GameGlobalData GlobalData
        {
            get { return gameGlobalData; }
        }

        [Inject]
        public GameRoleStateModel roleStateModel { get; set; }

        [Inject]
        public GameRecordStateModel recordStateModel { get; set; }

        [Inject]
        protected CocoRoleControl roleControl { get; set; }

        protected CocoRoleEntity m_CurRole;

        protected override void AddListeners()
        {
            base.AddListeners();
            CocoMainController.Instance.SceneExit += OnSceneExit;
            CocoMainController.Instance.PopupClose += OnPopupClose;
            CocoMainController.Instance.BackKey += OnBackButtonClick;
        }

        protected override void RemoveListeners()
        {
            CocoMainController.Instance.SceneExit -= OnSceneExit;
            CocoMainController.Instance.PopupClose -= OnPopupClose;
            CocoMainController.Instance.BackKey -= OnBackButtonClick;
            base.RemoveListeners();
        }

        protected override void Start()
        {
            base.Start();
            initCharacter();
            initUI();
            OnLoadingFinished();
        }

        void OnSceneExit()
        {
            RemoveListeners();
            cleanUI();
            cleanCharacter();
        }

        protected virtual void initUI()
        {
        }

        protected virtual void cleanUI()
        {
        }

        /// <summary>
        /// The current main role, made once and kept by the role control between scenes, with its saved makeup.
        /// </summary>
        protected virtual void initCharacter()
        {
            GameRoleID roleId = gameGlobalData.GetRoleId();
            string roleName = GlobalData.MainRoleNames.Find(x => x.First == roleId).Second;
            m_CurRole = roleControl.GetOrCreateMainRole(GlobalData.GetRoleConfigID(roleId), roleName, false);
            GameCreateRoleTool.Instance.SetAllMakeupData(m_CurRole, gameGlobalData.curRoleInfos);
        }

        /// <summary>
        /// The role goes back under the role control so that it outlives the scene.
        /// </summary>
        protected virtual void cleanCharacter()
        {
            if (m_CurRole != null)
            {
                m_CurRole.transform.SetParent(roleControl.transform);
            }
            m_CurRole = null;
        }

        protected virtual void OnLoadingFinished()
        {
        }

        protected virtual void OnPopupClose(string key)
        {
        }

        /// <summary>
        /// Goes back to the map; on the map itself it does nothing.
        /// </summary>
        protected virtual void OnBackButtonClick()
        {
            if (gameGlobalData.CurSceneID != CocoSceneID.Map)
            {
                CocoMainController.EnterScene(CocoSceneID.Map);
            }
        }
    }
}
