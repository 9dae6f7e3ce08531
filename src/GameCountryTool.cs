/*
 * Gives one shared instance, created on first access, that turns the device language into a
 * lowercase two-letter region code, using "us" off Android or when no region can be read.
 */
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
        // Default for every platform other than Android.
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
    	string language = TallenorCommonAndroid.GetCurrentLanguage();
    	Debug.LogError("androidcountry:" + language);
    	// Example: "en_GB" splits to ["en","GB"] and returns "gb"; "pt_BR_x" still returns "br"
    	// since only the second part is read.
    	string[] languageParts = language.Split('_');
    	// A string with no region of at least two characters keeps the default code.
    	if (languageParts.Length < 2 || languageParts[1].Length < 2)
    	{
    		return "us";
    	}
    	return languageParts[1].Substring(0,2).ToLower();
    }
}
