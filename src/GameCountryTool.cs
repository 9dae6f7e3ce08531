using System;
using UnityEngine;

public class GameCountryTool
{
    private static GameCountryTool _this;

    private GameCountryTool()
    {
    }

    public static GameCountryTool Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new GameCountryTool();
            }
            return _this;
        }
    }

    //Determine the country directly through the language.
    public string GetCountrySimpleName()
    {
        // Every platform other than Android keeps this default code.
        var countryName = "us";
        RuntimePlatform platform = Application.platform;
        switch (platform)
        {
            case RuntimePlatform.Android:
                {
                    countryName = GetAndroidCountry();
                    break;
                }
        }
        return countryName;
    }

    public string GetAndroidCountry()
    {
    	// The language string is expected in a form like "en_US", giving "us" after the split
    	// below.
    	string s = TallenorCommonAndroid.GetCurrentLanguage();
    	Debug.LogError("androidcountry:" + s);
    	string[] s_d = s.Split('_');
    	// A string with no region of at least two characters keeps the default code.
    	if (s_d.Length < 2 || s_d[1].Length < 2)
    	{
    		return "us";
    	}
    	string s1 = s_d[1];
    	string countryCode = s1.Substring(0,2).ToLower();
    	return countryCode;
    }
}
