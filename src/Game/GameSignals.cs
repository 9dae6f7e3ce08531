using strange.extensions.signal.impl;
using ZenmeNia;

namespace Game
{
    public class GameMapSceneButtonSignal : Signal<CocoSceneID> { }

    /// <summary>
    /// The switch-role popup's choice: role id and role name.
    /// </summary>
    public class SwitchCharacterSignal : Signal<string, string> { }

    public enum ContestStep
    {
        DesignDance,
        PlayDance
    }

    public class ContestStepControlSignal : Signal<ContestStep> { }
}
