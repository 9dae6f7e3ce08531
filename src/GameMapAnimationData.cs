using System;
using System.Collections.Generic;
using UnityEngine;

namespace Anim
{
    /// <summary>
    /// The idle clips a role plays on the map, one after the other: the girl's from the main rig ("player@"), the
    /// boy's from the second rig ("player01@"). Update, called at the fixed step, asks for the next clip through
    /// m_action when the current one has played its time.
    /// </summary>
    public class GameMapAnimationData
    {
        const float ClipTime = 4f;

        public Action<GameMapAnimationData> m_action;

        readonly List<CCAnimationData> m_Clips;
        int m_Index = -1;
        float m_TimeLeft;

        public GameMapAnimationData(bool isGirl)
        {
            m_Clips = isGirl
                ? new List<CCAnimationData> { AnimationConfig.MAP_CHOOSE, AnimationConfig.MAP_STANDBY, AnimationConfig.MAP_TALK01 }
                : new List<CCAnimationData> { AnimationConfig.MAP_STAND_B, AnimationConfig.MAP_CHOOSE_B };
        }

        public CCAnimationData GetNextAnimData()
        {
            m_Index = (m_Index + 1) % m_Clips.Count;
            m_TimeLeft = ClipTime;
            return m_Clips[m_Index];
        }

        public void Update()
        {
            m_TimeLeft -= Time.fixedDeltaTime;
            if (m_TimeLeft <= 0 && m_action != null)
            {
                m_action(this);
            }
        }
    }
}
