/*
 * Holds country score entries; setting the list or adding to a score calls Save right after the
 * change.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCountryScoreStateModel : TabTale.StateModel<GameCountryScoreData>
{
    public GameCountryScoreStateModel()
    {
        
    }

    public List<CountryData> CountryDataList
    {
        get{ return _data.countryDataList; }
        set{ _data.countryDataList = value; Save(); }
    }

    /// <summary>
    /// Adds to every entry whose name matches, saving once per match; with no match it adds no
    /// entry and saves nothing.
    /// </summary>
    public void AddCountryData(string countryName, int newScore)
    {
        foreach(var item in CountryDataList)
        {
            if(item.countrySimpleName.Equals(countryName))
            {
                item.score += newScore;
                Save();
            }
        }
    }
}
