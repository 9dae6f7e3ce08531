/*
 * Plain data holders for a scene: stage strings, skill and effect lists, and a picked song with
 * its flag, plus an effect entry that pairs a time, a contest category and an index.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;

namespace Game
{
    public class GameSceneVideoData
    {
        public String[] m_CurDanceStageData;
        public List<GameSkillsData> m_CurPlayerSkillData;
        public List<GameSceneEffectData> m_CurPlayerEffectData;
        public Boolean m_havePickedSong;
        public MusicSongInfo m_PickedSongInfo;
    }

    public class GameSceneEffectData
    {
        public int m_Time;
        public ContestCategory m_EffectCategory;
        public int m_Index;

        public GameSceneEffectData()
        {
        }

        /// <summary>
        /// Sets all three fields in parameter order; the empty constructor leaves them at their
        /// defaults.
        /// </summary>
        public GameSceneEffectData(int time, ContestCategory category, int index)
        {
            this.m_Time = time;
            this.m_EffectCategory = category;
            this.m_Index = index;
        }
    }
}
