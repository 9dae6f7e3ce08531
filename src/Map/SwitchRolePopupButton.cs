using ZenmeNia;

namespace Game
{
    /// <summary>
    /// The switch-role popup's choice: the main role that is not current. A click tells SwitchCharacterSignal its
    /// id and name and closes the popup.
    /// </summary>
    public class SwitchRolePopupButton : CocoUINormalButton
    {
        [Inject]
        public GameGlobalData gameGlobalData { get; set; }

        [Inject]
        public SwitchCharacterSignal SwitchCharacterSignal { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            GameRoleID tCurRoleId = gameGlobalData.GetRoleId();
            Pair<GameRoleID, string> tOther = gameGlobalData.MainRoleNames.Find(x => x.First != tCurRoleId);
            SwitchCharacterSignal.Dispatch(tOther.First.ToString(), tOther.Second);
            CocoMainController.Instance.CloseTopPopup();
        }
    }
}
