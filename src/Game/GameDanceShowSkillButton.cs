/*
 * Show-dance button that passes presses and clicks to the base only while enabled, and it starts
 * disabled because m_Enable defaults to false. ChangeButtonStatus, fed with the selection's
 * completion state, sets that flag and swaps the icon between no material and the grey material.
 */
using ZenmeNia;

using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class GameDanceShowSkillButton : CocoUINormalButton
    {
        bool m_Enable;

        [SerializeField]
        Image m_Icon;

        [SerializeField]
        Material greyMaterial;

        public void ChangeButtonStatus(bool enable)
        {
            m_Enable = enable;
            if (m_Enable == true)
            {
                m_Icon.material = null;
            }
            else
            {
                m_Icon.material = greyMaterial;
            }
        }

        protected override void OnButtonPress(bool press)
        {
            if (m_Enable == true)
            {
                base.OnButtonPress(press);
            }
        }

        protected override void OnClick()
        {
            if (m_Enable == true)
            {
                base.OnClick();
            }
        }
    }
}
