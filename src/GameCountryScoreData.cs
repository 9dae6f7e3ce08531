/*
 * Holds a list of countries, each with its short name and score.
 */
using System.Collections.Generic;

public class GameCountryScoreData
{
    public List<CountryData> countryDataList = new List<CountryData>();
}

public class CountryData
{
    public string countrySimpleName;
    public int score;
}
