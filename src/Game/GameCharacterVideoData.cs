/*
 * Plain data holder that groups a character's challenge data, dress strings, role data and head
 * picture path.
 */
using System.Collections.Generic;
using ZenmeNia;

namespace Game
{
    public class GameCharacterVideoData
    {
        public GameChallengerData challengeData;
        public List<string> m_CurPlayerDressData;
        public GameRoleDB m_CurRoleData;
        public string headpicPath;
    }
}
