/*
 * A skill-item button that carries a one-time bonus object. When the fill state turns on, it hides
 * the bonus tip, shows the effect and hands the bonus off through generateBounsSingal. The lock
 * state toggles the lock and the bonus object. ShowEffectSignal also turns the effect on,
 * subscribed and unsubscribed alongside the base listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using TallenorPlay;
using Game;

public class SelectSkillBonusButton : GameDanceSelectSkillItemButton
{
    [SerializeField] private GameObject _bonusTip;
    [SerializeField] private GameObject _effect;

    [SerializeField]
    private GameObject m_BounsObj;

    [Inject] public GenerateBounsSingal generateBounsSingal { get; set; }

    [Inject] public FTUEShowEffectSignal ShowEffectSignal { get; set; }

    protected override void AddListeners()
    {
        base.AddListeners();
        this.ShowEffectSignal.AddListener(ShowEffect);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        this.ShowEffectSignal.RemoveListener(ShowEffect);
    }

    protected override void Start()
    {
        base.Start();

        // The effect starts hidden and is shown later by a fill or by ShowEffectSignal.
        _effect.SetActive(false);
    }

    protected override void OnFillStateChange(bool value)
    {
        base.OnFillStateChange(value);

        _bonusTip.SetActive(!value);

        _effect.gameObject.SetActive(value);

        if(value)
        {
            OnBounsWork();
        }
    }

    public void OnBounsWork()
    {
        // This active check limits the dispatch to once until OnLockChange(false) shows the bonus
        // object again.
        if (!m_BounsObj.activeSelf)
            return;
        m_BounsObj.SetActive(false);

        // Sends the world position of the bonus object that was just hidden.
        generateBounsSingal.Dispatch(m_BounsObj.transform.position);
    }
    private void ShowEffect()
    {
        _effect.gameObject.SetActive(true);
    }

    protected override void OnLockChange(bool value)
    {
        base.OnLockChange(value);
        if (value) 
        {
            m_Lock.gameObject.SetActive (true);
            // A locked button hides its bonus, so OnBounsWork does nothing while it is locked.
            m_BounsObj.gameObject.SetActive (false);
        } 
        else 
        {
            m_Lock.gameObject.SetActive(false);
            m_BounsObj.gameObject.SetActive(true);
        }
    }
}
