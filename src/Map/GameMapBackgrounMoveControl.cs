using UnityEngine;

namespace Game
{
    /// <summary>
    /// Pans the map's background (with the role roots on it) along x: to the girl's side (right), the boy's side
    /// (left), or further to either end for the detail view.
    /// </summary>
    public class GameMapBackgrounMoveControl : MonoBehaviour
    {
        public float moveTime = 0.5f;

        [SerializeField]
        float m_LeftX;
        [SerializeField]
        float m_RightX;
        [SerializeField]
        float m_LeftEndX;
        [SerializeField]
        float m_RightEndX;

        public void MoveToLeft(bool withAnim)
        {
            MoveTo(m_LeftX, withAnim);
        }

        public void MoveToRight(bool withAnim)
        {
            MoveTo(m_RightX, withAnim);
        }

        public void MoveToLeftEnd(bool withAnim)
        {
            MoveTo(m_LeftEndX, withAnim);
        }

        public void MoveToRightEnd(bool withAnim)
        {
            MoveTo(m_RightEndX, withAnim);
        }

        /// <summary>A new move stops the one under way.</summary>
        void MoveTo(float x, bool withAnim)
        {
            LeanTween.cancel(gameObject);
            if (withAnim)
            {
                LeanTween.moveLocalX(gameObject, x, moveTime);
            }
            else
            {
                transform.SetLocal_X(x);
            }
        }
    }
}
