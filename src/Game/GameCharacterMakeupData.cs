/*
 * Two plain data holders: one pairs a makeup category with an index, the other keeps a like count,
 * a factor and a save time as a string; each has an empty constructor and one that sets every
 * field.
 */
using ZenmeNia;

namespace Game
{
    public class GameCharacterMakeupData
    {
        public TallenorMakeupCategory m_CurMakeupCategory;
        public int m_Index;

        public GameCharacterMakeupData()
        {
        }

        public GameCharacterMakeupData(TallenorMakeupCategory pCategory, int pIndex)
        {
            this.m_CurMakeupCategory = pCategory;
            this.m_Index = pIndex;
        }
    }

    public class LikesBase
    {
        public int baseLikeNum;

        public int baseFactore;

        public string savetime;

        public LikesBase()
        {
        }

        public LikesBase(int likenum, int factore,string time)
        {
            this.baseLikeNum = likenum;
            this.baseFactore = factore;
            this.savetime = time;
        }
    }
}
