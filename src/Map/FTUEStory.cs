using System;
using UnityEngine;

namespace Game
{
    /// <summary>A step of a tutorial story, run in a scene.</summary>
    public abstract class FTUEEvent
    {
        public abstract void Do(GameGenericSceneBase scene, GameGlobalData globalData);
    }

    /// <summary>A step that points the tutorial hand at a button of the scene, found by name.</summary>
    public abstract class FTUEHandEvent : FTUEEvent
    {
        readonly string m_ButtonName;

        protected FTUEHandEvent(string buttonName)
        {
            m_ButtonName = buttonName;
        }

        protected Transform Target(GameGenericSceneBase scene)
        {
            return scene.transform.FindNode(m_ButtonName);
        }
    }

    /// <summary>Puts the tutorial hand on a round button.</summary>
    public class FTUEHandCircleEvent : FTUEHandEvent
    {
        public static Action<Transform> GuideHandToButton;

        public FTUEHandCircleEvent(string buttonName) : base(buttonName)
        {
        }

        public override void Do(GameGenericSceneBase scene, GameGlobalData globalData)
        {
            GuideHandToButton(Target(scene));
        }
    }

    /// <summary>Puts the tutorial hand on a square button.</summary>
    public class FTUEHandRectEvent : FTUEHandEvent
    {
        public static Action<Transform> GuideHandToButton;

        public FTUEHandRectEvent(string buttonName) : base(buttonName)
        {
        }

        public override void Do(GameGenericSceneBase scene, GameGlobalData globalData)
        {
            GuideHandToButton(Target(scene));
        }
    }

    /// <summary>Opens the challenge panel.</summary>
    public class FTUEShowChallengePanel : FTUEEvent
    {
        public static Action m_showChallengePanel;

        public override void Do(GameGenericSceneBase scene, GameGlobalData globalData)
        {
            m_showChallengePanel();
        }
    }

    /// <summary>A tutorial story: its steps run one a call of DoNextStep.</summary>
    public class FTUEStory
    {
        readonly FTUEEvent[] m_Steps;
        int m_StepIndex;

        public FTUEStory(int id, params FTUEEvent[] steps)
        {
            ID = id;
            m_Steps = steps;
        }

        public int ID { get; private set; }

        public void DoNextStep(GameGenericSceneBase scene, GameGlobalData globalData)
        {
            if (m_StepIndex < m_Steps.Length)
            {
                m_Steps[m_StepIndex++].Do(scene, globalData);
            }
        }
    }

    /// <summary>The map's tutorial stories by stage; the id is the mission the story belongs to.</summary>
    public static class FTUEStoryFactory
    {
        /// <summary>A new player: to the first contest.</summary>
        public static FTUEStory GetMapSceneFTUE()
        {
            return new FTUEStory(1, new FTUEHandCircleEvent("Contest"));
        }

        /// <summary>After the first contest: the profile, where the head hint shows.</summary>
        public static FTUEStory GetSecondMapSceneFTUE()
        {
            return new FTUEStory(4, new FTUEHandRectEvent("Head"));
        }

        /// <summary>After the second contest: try the other role.</summary>
        public static FTUEStory GetMapSceneAfterBattleTwoFTUE()
        {
            return new FTUEStory(6, new FTUEHandCircleEvent("MapSwitchRole"));
        }

        /// <summary>After the third contest is won: the challenges.</summary>
        public static FTUEStory GetBattle3WinMapFTUE()
        {
            return new FTUEStory(9, new FTUEShowChallengePanel());
        }
    }
}
