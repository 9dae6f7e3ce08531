using UnityEngine;

/// <summary>
/// The kinds of effect the player can throw on the stage during the dance, one layer of the effect panel each.
/// </summary>
public enum ContestCategory
{
    BodyEffect,
    SceneEffect,
    SceneLight,
    Interactive
}

public static class ContestCategoryExtensions
{
    /// <summary>
    /// The category button is named after its category, e.g. "SceneLight".
    /// </summary>
    public static string GetName(this ContestCategory category)
    {
        return category.ToString();
    }

    /// <summary>
    /// The icon of the category button, e.g. "contest/category_SceneLight" or "contest/category_SceneLight_selected".
    /// </summary>
    public static string GetCategorySpritePath(this ContestCategory category, bool selected)
    {
        return "contest/category_" + category.GetName() + (selected ? "_selected" : "");
    }
}

/// <summary>
/// Makes the effects of the dance: each is a prefab found by its category and index, e.g. "Effect/SceneLight_1".
/// </summary>
public class PlayDanceCommonTool
{
    static PlayDanceCommonTool _instance;

    public static PlayDanceCommonTool Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PlayDanceCommonTool();
            return _instance;
        }
    }

    public GameObject CreateEffect(ContestCategory category, int index, Transform parent)
    {
        GameObject prefab = Resources.Load<GameObject>(string.Format("Effect/{0}_{1}", category.GetName(), index));
        return Object.Instantiate(prefab, parent);
    }

    /// <summary>
    /// Puts the effect where the target stands; an effect that follows the character finds its bones under the target.
    /// </summary>
    public void ShowEffect(GameObject effect, Transform target)
    {
        effect.transform.position = target.position;
        ContestEffect contestEffect = effect.GetComponent<ContestEffect>();
        if (contestEffect != null && contestEffect.flowCharacter)
        {
            contestEffect.Flower = target;
        }
    }
}
