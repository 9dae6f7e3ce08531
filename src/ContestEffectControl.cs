/*
 * Drives the effect selection panel. Start hooks every active category button under m_CategoryRoot
 * and puts the guide hand on the scene-effect button. A category click slides any open layer out
 * and the chosen layer in, then routes that layer's effect buttons to OnItemClick. Both kinds of
 * click restart a six-second idle timer, and when it runs out the open layer slides away. An item
 * click spawns effects through PlayDanceCommonTool under effectParent at the team's dancers, keeps
 * them in showEffectDic, raises OnSelectEffect and hides the guide hand.
 */
using System;
using System.Collections;
using Game;
using System.Collections.Generic;
using UnityEngine;
using TallenorPlay;
using TabTale;

public class ContestEffectControl : GameView {

	[SerializeField]
	GameObject m_BodyEffect;

	[SerializeField]
	GameObject m_SceneEffect;

    [SerializeField]
    GameObject m_SceneLight;

    [SerializeField]
	GameObject m_Interactive;

	[SerializeField]
	GameObject m_CategoryRoot;

	GameObject m_SelectedLayer;
	ContestCategoryButton m_SelectedCategoryButton;

    /// <summary>
    /// Maps a key for category and index to the effect objects spawned for it; the key decides
    /// whether a click respawns, is ignored or replaces.
    /// </summary>
    Dictionary<string,List<GameObject>> showEffectDic;

    public Action<ContestCategory, int> OnSelectEffect;
    Transform effectParent;

    [SerializeField]
    GameObject GuideHand;
    ContestCategoryButton danceeffectButton;

    Coroutine m_MoveCoroutine;

    [Inject]
    public ContestData ContestData { get; set; }

    /// <summary>
    /// The transform given here is passed as the parent to every CreateEffect call in OnItemClick.
    /// </summary>
    public void SetEffectRoot(Transform target)
    {
        effectParent = target;
    }

    protected override void AddListeners()
    {
        // OnItemClick and RemoveListeners both use the dictionary, so it exists only once
        // AddListeners has run.
        showEffectDic = new Dictionary<string, List<GameObject>>();
        base.AddListeners();
    }

    protected override void RemoveListeners()
    {
        // Destroys every spawned effect object under every key before the view is torn down.
        foreach (var item in showEffectDic.Values)
        {
            if (item != null)
            {
                item.ForEach(target => Destroy(target));
            }

        }
        showEffectDic.Clear();
        base.RemoveListeners();
    }

    protected override void Start()
    {
        base.Start();
        Init();
        CCTransformExtensions.SetLocal_X(transform, 300);
    }

    public void Init()
    {
        InitCategories();
    }

	private void InitCategories()
	{
		// includeInactive defaults to false, so only active category buttons are found and wired.
		ContestCategoryButton[]	list = m_CategoryRoot.GetComponentsInChildren<ContestCategoryButton>();
		foreach (ContestCategoryButton button in list)
		{
			button.onCategoryClick = OnCategoryClick;
            
            // If several SceneEffect buttons exist, the last one found keeps the guide hand and
            // danceeffectButton.
            if(button.category== ContestCategory.SceneEffect)
            {
                danceeffectButton = button;
                ShowHandGuide(button.transform);

            }
		}
		
	}

	/// <summary>
	/// Maps each of the four categories to its layer; any other value gives null.
	/// </summary>
	private GameObject GetLayer(ContestCategory category)
	{
		if (category == ContestCategory.BodyEffect)
		{
			return m_BodyEffect;
		}
		else if (category == ContestCategory.SceneEffect)
		{
			return m_SceneEffect;
		}
        else if (category == ContestCategory.SceneLight)
        {
            return m_SceneLight;
        }
        else if (category == ContestCategory.Interactive)
        {
            return m_Interactive;
        }

		return null;
	}

    Coroutine hidePanelCoroutine;
	private void OnCategoryClick(ContestCategoryButton button)
	{
        // A repeat click on the selected category does nothing, and it also leaves the hide timer
        // running.
        if (button == m_SelectedCategoryButton)
            return;

		if (m_SelectedCategoryButton != null)
			m_SelectedCategoryButton.Selected = false;

		m_SelectedCategoryButton = button;
		m_SelectedCategoryButton.Selected = true;

		SetLayer(button.category);

        if (hidePanelCoroutine != null)
        {
            StopCoroutine(hidePanelCoroutine);
            hidePanelCoroutine = null;
        }
        // Each category switch gives the panel a fresh six seconds before it hides.
        hidePanelCoroutine = StartCoroutine(HideEffectPanle());
	}

	private void SetLayer(ContestCategory category)
	{
		GameObject layer = GetLayer(category);
		// GetLayer returns null for an unknown category; if nothing is open that matches and
		// nothing happens, otherwise the next steps dereference it. A click back on the layer
		// still sliding out cancels the pending switch and slides it back in.
		if (layer == m_SelectedLayer)
		{
			if (layer != null)
			{
				LeanTween.cancel(layer);
				LeanTween.moveLocalX(layer, 0, 0.3f).setEase(LeanTweenType.easeInSine);
			}
			return;
		}

        float time=0;
		if (m_SelectedLayer != null)
		{
			LeanTween.cancel(m_SelectedLayer);
            var localX = m_SelectedLayer.transform.localPosition.x;
            float distance = Mathf.Abs(localX - _hidePos_x);
            // The slide runs at 0.3 s per 200 units. For example, a layer at x 0 moves 211 units
            // in about 0.32 s.
            float distanceTime = (distance / 200) * 0.3f;
            // m_SelectedLayer changes only when this slide-out completes, so a click during the
            // slide compares against the old layer.
            LeanTween.moveLocalX(m_SelectedLayer, _hidePos_x, distanceTime).setEase(LeanTweenType.easeInSine).setOnComplete(() =>
            {
                m_SelectedLayer.gameObject.SetActive(false);
                m_SelectedLayer = layer;
                CCTransformExtensions.SetLocal_X(layer.transform, _hidePos_x);
                layer.gameObject.SetActive(true);
                LeanTween.moveLocalX(layer, 0, 0.3f).setEase(LeanTweenType.easeInSine).onComplete=() => {

                    // Once the new layer has arrived, the guide hand points at its first child.
                    ShowHandGuide(layer.transform.GetChild(0));
                };
            });

            time += 0.6f;
        }
		else
        {
            // With no layer open, the new layer starts at the hidden x and slides straight to 0.
            m_SelectedLayer = layer;
            CCTransformExtensions.SetLocal_X(layer.transform, _hidePos_x);
            layer.gameObject.SetActive(true);
            LeanTween.moveLocalX(layer, 0, 0.3f).setEase(LeanTweenType.easeInSine).onComplete=() => {

                ShowHandGuide(layer.transform.GetChild(0));
            };

            time += 0.3f;
        }

        time += 0.1f;

		ContestEffectButton[] list = layer.GetComponentsInChildren<ContestEffectButton>();
		foreach (var item in list)
		{
			// Plain assignment replaces any earlier handler, so rewiring on each switch never
			// stacks callbacks.
			item.onEffectClick = OnItemClick;
		}
       
	}

    IEnumerator showGuide(float time)
    {
        yield return new WaitForSeconds(time);
    }

	private void OnItemClick(ContestCategory category, int index)
	{
        if (hidePanelCoroutine != null)
        {
            StopCoroutine(hidePanelCoroutine);
            hidePanelCoroutine = null;
        }
        // Each effect click restarts the six-second hide timer, the same as a category click.
        hidePanelCoroutine = StartCoroutine(HideEffectPanle());

        string key=string.Empty;
        if(category!= ContestCategory.SceneLight)
        {
            // A category with value 1 and index 2 gives the key "effect_1_2".
            key = string.Format("effect_{0}_{1}", (int)category, index);
            if (showEffectDic.ContainsKey(key))
            {
                // Unity reports destroyed objects as null. So a click is ignored while its first
                // spawned object still exists, and a dead entry is removed so the effect can spawn
                // again.
                if (showEffectDic[key] != null && showEffectDic[key].Count > 0 && showEffectDic[key][0] != null)
                {
                    return;
                }
                else
                {
                    showEffectDic.Remove(key);
                }

            }
        }
        else
        {
            // In this branch the key is always "sceneLight", so a new light destroys the objects
            // of the previous one and replaces them.
            key = category == ContestCategory.SceneLight ? "sceneLight" : "temp";
            if (showEffectDic.ContainsKey(key))
            {
                if (showEffectDic[key] != null)
                {
                    showEffectDic[key].ForEach(target => Destroy(target));
                    showEffectDic[key] = null;
                }
                showEffectDic.Remove(key);
            }
        }

        List<GameObject> tempList =new List<GameObject>();
        // Add throws on an existing key; both branches above have either returned or removed the
        // key before this point.
        showEffectDic.Add(key, tempList);
       
        if (category == ContestCategory.BodyEffect || category == ContestCategory.SceneLight)
        {
            // Body effects and scene light spawn one object per team member, and all other
            // categories spawn one object on the main dancer.
            ContestData.MyTeam.ForEach(target => 
            {
                var go = PlayDanceCommonTool.Instance.CreateEffect(category, index, effectParent);
                PlayDanceCommonTool.Instance.ShowEffect(go, target.transform);
                tempList.Add(go);
            });
        }
        else
        {
            var go = PlayDanceCommonTool.Instance.CreateEffect(category, index, effectParent);

            PlayDanceCommonTool.Instance.ShowEffect(go, ContestData.MyTeam.MainDancerControl.transform);
            tempList.Add(go);
        }

        // Raised only after the objects exist; ContestPlayDanceUIControl records the selection
        // from this event.
        if (OnSelectEffect != null)
            OnSelectEffect(category, index);
        HideGuideHand();

    }
    /// <summary>
    /// Moves the single GuideHand under target and places it at the target's origin.
    /// </summary>
    void ShowHandGuide(Transform target)
    {
        GuideHand.SetActive(true);
        GuideHand.transform.SetParent(target);
        GuideHand.transform.localPosition = Vector3.zero;
    }
    public void HideGuideHand()
    {
        GuideHand.SetActive(false);
        
    }

    /// <summary>
    /// Counts six seconds of frame time, then slides the open layer out and clears the selected
    /// layer and button.
    /// </summary>
    IEnumerator HideEffectPanle()
    {
        float delyHideTime = 6;
        while (delyHideTime> 0)
        {
            delyHideTime -=Time.deltaTime;
            // The wait resumes once per frame, so deltaTime adds up to the time that has passed.
            yield return new WaitForEndOfFrame();
        }

        if (m_SelectedLayer != null)
        {
            LeanTween.cancel(m_SelectedLayer);
            var localX = m_SelectedLayer.transform.localPosition.x;
            float distance = Mathf.Abs(localX - _hidePos_x);
            // The slide-out runs at 0.3 s per 130 units. For example, 211 units take about 0.49 s.
            float distanceTime = distance / 130 * 0.3f;
            LeanTween.moveLocalX(m_SelectedLayer, _hidePos_x, distanceTime).setEase(LeanTweenType.easeInSine).setOnComplete(() =>
            {
                m_SelectedLayer.gameObject.SetActive(false);
                m_SelectedLayer = null;
                if (m_SelectedCategoryButton != null)
                    m_SelectedCategoryButton.Selected = false;

                m_SelectedCategoryButton = null;
            });
        }

        // The handle is cleared at once, while the slide-out finishes later in its callback.
        hidePanelCoroutine = null;
    }

    /// <summary>
    /// The local x where hidden layers rest and where they slide out to.
    /// </summary>
    private float _hidePos_x = 211;
}
