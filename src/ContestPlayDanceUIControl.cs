/*
 * Runs the HUD during the dance. stepSignal slides the pause button in for the PlayDance step and
 * out for every other step. ShowProgress and HideProgress come as a pair: they slide the progress
 * bar and effect panel in or out, subscribe to or unsubscribe from effectControl.OnSelectEffect,
 * and start or stop a frame counter. Each selected effect is added to
 * contestData.CurPlayerEffectData together with the counter value. The class also plays a 3-2-1-go
 * countdown and toggles the VS and turn panels.
 */
using System.Collections;
using System.Collections.Generic;
using TallenorPlay;
using Game;
using UnityEngine;
using UnityEngine.UI;
using TabTale;

public class ContestPlayDanceUIControl : GameView {

    [SerializeField]
    private GameObject pauseButton;
    [SerializeField]
    private GameObject DanceProgress;
    [SerializeField]
    private Image countDownImage;
    [SerializeField]
    private GameObject selectEffectPanel;
    [SerializeField]
    private ContestEffectControl effectControl;
    [SerializeField]
    VSPanelControl _vsPanelControl;
    [SerializeField]
    TurnPanelControl _turnPanelControl;

    int time;
    Coroutine recordCoroutine;

    [Inject]
    public ContestStepControlSignal stepSignal { get; set; }

    [Inject]
    public ContestData contestData { get; set; }

    protected override void AddListeners()
    {
        base.AddListeners();
        stepSignal.AddListener(ContstStepCommond);
    }
    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        stepSignal.RemoveListener(ContstStepCommond);
    }
    private void ContstStepCommond(ContestStep step)
    {
        // Only PlayDance shows the pause button, and any other step hides it.
        bool showUI = step == ContestStep.PlayDance;
        if (showUI)
        {
            ShowUI();
        }
        else
        {
            HideUI();
        }
    }
    protected override void Start()
    {
        base.Start();
        countDownImage.gameObject.SetActive(false);
        // y 84 is the same spot HideProgress moves the bar to, so the bar starts hidden.
        CCTransformExtensions.SetLocal_Y(DanceProgress.transform, 84);
        SetVsPanelEnable(false);
        // Start shows the pause button whatever the current step is.
        ShowUI();
    }
    private void ShowUI()
    {
        LeanTween.moveLocalX(pauseButton, 64, 0.5f).setEase(LeanTweenType.easeOutBack);
        
    }
    private void HideUI()
    {
        LeanTween.moveLocalX(pauseButton, -200, 0.5f).setEase(LeanTweenType.easeInBack);
    }

    public void ShowProgress()
    {
        LeanTween.moveLocalY(DanceProgress, -42, 0.5f).setEase(LeanTweenType.easeOutCubic);
        InitProgress();

        LeanTween.moveLocalX(selectEffectPanel, 0, 0.5f).setEase(LeanTweenType.easeOutCubic);
        // Each call adds another subscription. Two ShowProgress calls without a HideProgress would
        // record every selection twice and replace recordCoroutine.
        effectControl.OnSelectEffect += OnSelectEffect;
        // The counter runs until HideProgress stops it.
        recordCoroutine = StartCoroutine(recordSelectEffect());
    }
    public void HideProgress()
    {
        LeanTween.moveLocalY(DanceProgress, 84, 0.5f).setEase(LeanTweenType.easeInCubic);

        LeanTween.moveLocalX(selectEffectPanel, 380, 0.5f).setEase(LeanTweenType.easeInCubic);
        effectControl.OnSelectEffect -= OnSelectEffect;
        // This stops only the counter started by the latest ShowProgress, so HideProgress should
        // follow it.
        StopCoroutine(recordCoroutine);

    }

    private void InitProgress()
    {
        // Resets one bar child per selected skill, hiding its "grey" child and emptying its fill.
        // It stops at the first missing child or null skill.
        for (int i = 0; i < contestData.SelectSkills.Count; i++)
        {
            
            if (DanceProgress.transform.childCount<i+1)
                return;
            Debug.LogError(contestData.SelectSkills.Count);
            if (contestData.SelectSkills[i] == null)
            {
               
                return;
            }
            var curProgress = DanceProgress.transform.GetChild(i);
            curProgress.Find("grey").gameObject.SetActive(false);
            curProgress.GetComponent<Image>().fillAmount = 0;

        }
    }

    public void SetProgress(int index,float percentage)
    {
        // An index with no matching child is ignored, and percentage becomes the Image fill
        // amount.
        if (DanceProgress.transform.childCount < index + 1)
            return;
        var curProgress = DanceProgress.transform.GetChild(index);
        curProgress.GetComponent<Image>().fillAmount = percentage;
    }

    /// <summary>
    /// Shows 3, 2, 1 and go one second apart. Each step pops to double scale over 0.4 s and back
    /// over 0.4 s, and the whole routine takes about four seconds when yielded on.
    /// </summary>
    public IEnumerator ShowCountDown()
    {
        if (countDownImage == null)
            yield break;

        countDownImage.gameObject.transform.localScale = Vector3.one;
        countDownImage.gameObject.SetActive(true);
        TallenorSprite.SetSprite(countDownImage, "tip_3", false);
        LeanTween.scale(countDownImage.gameObject, Vector3.one *2 , 0.4f).setEase(LeanTweenType.easeOutSine).setOnComplete(()=> {
            LeanTween.scale(countDownImage.gameObject, Vector3.one, 0.4f);
        });
        yield return new WaitForSeconds(1);
        TallenorSprite.SetSprite(countDownImage, "tip_2", false);
        LeanTween.scale(countDownImage.gameObject, Vector3.one * 2, 0.4f).setEase(LeanTweenType.easeOutSine).setOnComplete(() => {
            LeanTween.scale(countDownImage.gameObject, Vector3.one, 0.4f);
        });
        yield return new WaitForSeconds(1);
        TallenorSprite.SetSprite(countDownImage, "tip_1", false);
        LeanTween.scale(countDownImage.gameObject, Vector3.one * 2, 0.4f).setEase(LeanTweenType.easeOutSine).setOnComplete(() => {
            LeanTween.scale(countDownImage.gameObject, Vector3.one, 0.4f);
        }); 
        yield return new WaitForSeconds(1);
        TallenorSprite.SetSprite(countDownImage, "tip_go", true);
        LeanTween.scale(countDownImage.gameObject, Vector3.one * 2, 0.4f).setEase(LeanTweenType.easeOutSine).setOnComplete(() => {
            LeanTween.scale(countDownImage.gameObject, Vector3.one, 0.4f);
        });
        yield return new WaitForSeconds(1);
        countDownImage.gameObject.SetActive(false);
    }


    /// <summary>
    /// time counts frames since ShowProgress, not seconds.
    /// </summary>
    IEnumerator recordSelectEffect()
    {
        time = 0;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            time++;
        }

    }

    void OnSelectEffect(ContestCategory category,int index)
    {
        if(contestData.CurPlayerEffectData==null)
            contestData.CurPlayerEffectData = new List<GameSceneEffectData>();
        // For example, a selection made on the 120th frame is stored with time 120.
        contestData.CurPlayerEffectData.Add( new GameSceneEffectData(time,category,index));
    }

    public void SetVsPanelEnable(bool enable, GameChallengerData myData = null, GameChallengerData opponentData = null)
    {
        // The challenger data is used only when enabling, and is ignored when the panel is hidden.
        _vsPanelControl.gameObject.SetActive(enable);

        if (enable)
        {
            _vsPanelControl.ShowCountry(myData, opponentData);
        }
    }
    public void SetTurnPanelEnable(bool enable, string name = "")
    {
        // The name is passed to Play only when the panel is enabled.
        _turnPanelControl.gameObject.SetActive(enable);

        if (enable)
        {
            _turnPanelControl.Play(name);
        }
    }
}
