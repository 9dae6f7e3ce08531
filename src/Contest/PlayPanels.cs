using Game;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// The versus panel of the play screen: the flag of the player's country against the opponent's.
/// </summary>
public class VSPanelControl : MonoBehaviour
{
    [SerializeField]
    Image m_MyCountry;
    [SerializeField]
    Image m_OpponentCountry;

    public void ShowCountry(GameChallengerData myData, GameChallengerData opponentData)
    {
        CocoSprite.SetSprite(m_MyCountry, "flag/" + myData.countrySimpleName);
        CocoSprite.SetSprite(m_OpponentCountry, "flag/" + opponentData.countrySimpleName);
    }
}

/// <summary>
/// The panel that tells whose turn it is: it plays the name it is given.
/// </summary>
public class TurnPanelControl : MonoBehaviour
{
    [SerializeField]
    Image m_Name;

    public void Play(string name)
    {
        CocoSprite.SetSprite(m_Name, "turn/" + name);
    }
}
