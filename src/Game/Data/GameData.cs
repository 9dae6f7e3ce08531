/*
 * Plain data holders and two singletons, each made on the first read of Instance and kept for the
 * rest of the run. GameCenterData keeps a set of achievement keys, and ButtonStateData maps an
 * item id to a flag that Clear wipes. Nothing in this file writes either singleton to storage.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;

namespace Game
{
    public enum SceneEntryFrom
    {
        None,
        From_Other
    }

    public enum SceneProgressType
    {
        Progress_2
    }

    /// <summary>
    /// A contestant as the versus panel shows it.
    /// </summary>
    public class GameChallengerData
    {
        public string name;
        public string countrySimpleName;
    }

    public class MusicSongInfo
    {
        public string songName;
    }

    /// <summary>
    /// Game Center achievements reached on this device.
    /// </summary>
    public class GameCenterData
    {
        static GameCenterData _instance;

        public static GameCenterData Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameCenterData();
                return _instance;
            }
        }

        public HashSet<string> Achievements = new HashSet<string>();

        public void SetDanceAchievements(string achievementKey)
        {
            // HashSet.Add returns false for a key it already holds, so each achievement is logged
            // only once and repeat calls change nothing.
            if (Achievements.Add(achievementKey))
                Debug.Log("Achievement: " + achievementKey);
        }
    }

    public class GenerateBounsSingal : Signal<Vector3> { }
}

namespace Com.Game.Data
{
    public class ChallengeData
    {
        public string countrySimpleName;
        public bool isWin;
    }

    /// <summary>
    /// The state of buttons unlocked for now (by a rewarded video), by item id.
    /// </summary>
    public class ButtonStateData
    {
        static ButtonStateData _instance;

        public static ButtonStateData Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ButtonStateData();
                return _instance;
            }
        }

        /// <summary>
        /// Keys are item ids, and a missing key means no state has been set since the last Clear.
        /// </summary>
        public Dictionary<string, bool> States = new Dictionary<string, bool>();

        public void Clear()
        {
            States.Clear();
        }
    }
}
