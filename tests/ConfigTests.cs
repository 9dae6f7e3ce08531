/*
 * Checks the game's configuration against fixed expectations. The animation table is checked two
 * ways: by lookups through AnimationConfigData, and by reading every public static field of
 * AnimationConfig through reflection and testing the naming rule each entry must keep. The country
 * tests change the GAME_PLATFORM and LANG environment variables and read the resulting short
 * country name. The score test writes a country list through one GameCountryScoreStateModel and
 * reads it back through fresh instances, which shows the list is saved, not just held in memory.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
    [Fact]
    public void TheShippedAnimationConfigFindsMovesByClipName()
    {
        AnimationConfigData config = new AnimationConfigData();

        CCAnimationData move = config.GetCCAnimationData("dance_01");
        // The three values are compared as one array, so a failure shows key, wrap mode and
        // resource together.
        Assert.Equal(new object[] { "dance_01", WrapMode.Once, "player@dance_01" }, new object[] { move.Key, move.WrapMode, move.Resource });
        Assert.Null(config.GetCCAnimationData("no_such_clip"));
        CCAnimationData any = config.GetRandomCCAnimationData();
        // Assert.Same checks that the random pick is the very object the key lookup returns, not
        // an equal copy.
        Assert.Same(any, config.GetCCAnimationData(any.Key));
    }

    /// <summary>
    /// Field name = clip name in capitals, with _B for the second character; the resource is rig@file, the file
    /// the clip name or the start of it; only the idle clips loop.
    /// </summary>
    [Fact]
    public void EachClipEntryNamesItsClipRigResourceAndWrapMode()
    {
        string[] rigs = { "player", "player01", "viewer", "camera" };
        string[] loops = { "com_standby", "du_standby", "map_stand", "map_choose", "clinic_ok_stand" };
        FieldInfo[] fields = typeof(AnimationConfig).GetFields(BindingFlags.Public | BindingFlags.Static);
        // The count pins the table at 214 entries, so adding or removing a clip field means
        // changing this number.
        Assert.Equal(214, fields.Length);
        foreach (FieldInfo field in fields)
        {
            CCAnimationData entry = (CCAnimationData)field.GetValue(null);
            string[] resource = entry.Resource.Split('@');
            Assert.True(resource.Length == 2 && Array.IndexOf(rigs, resource[0]) >= 0, field.Name + ": " + entry.Resource);
            // Worked example: key "dance_01" with resource "player01@dance_01" must sit in a field
            // named DANCE_01_B; with rig "player" the field is DANCE_01.
            Assert.Equal(field.Name, entry.Key.ToUpper() + (resource[0] == "player01" ? "_B" : ""));
            // The key must start with the file part of the resource; the file may equal the key or
            // be a prefix of it.
            Assert.StartsWith(resource[1], entry.Key);
            Assert.Equal(Array.IndexOf(loops, entry.Key) >= 0 ? WrapMode.Loop : WrapMode.Once, entry.WrapMode);
            Assert.Equal("", entry.Tag);
        }
    }

    [Theory]
    [InlineData(null, "fr_CA.UTF-8", "us")]
    [InlineData("Android", "fr_CA.UTF-8", "ca")]
    [InlineData("Android", "fr.UTF-8", "us")]
    public void TheCountryIsUsButOnAndroidTheLanguagesCountry(string platform, string lang, string country)
    {
        // Environment variables are shared by the whole process, so the old values are restored
        // even when the assertion fails.
        string oldPlatform = Environment.GetEnvironmentVariable("GAME_PLATFORM");
        string oldLang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("GAME_PLATFORM", platform);
            Environment.SetEnvironmentVariable("LANG", lang);
            Assert.Equal(country, GameCountryTool.Instance.GetCountrySimpleName());
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_PLATFORM", oldPlatform);
            Environment.SetEnvironmentVariable("LANG", oldLang);
        }
    }

    [Fact]
    public void CountryScoresAddToTheExactNameAndAreSaved()
    {
        GameCountryScoreStateModel model = Get<GameCountryScoreStateModel>();
        model.CountryDataList = new List<CountryData> { new CountryData { countrySimpleName = "us", score = 1 },
            new CountryData { countrySimpleName = "US" }, new CountryData { countrySimpleName = "de", score = 4 } };
        // A fresh model already reads back the three entries, so assigning the list saves it.
        Assert.Equal(3, new GameCountryScoreStateModel().CountryDataList.Count);

        // Worked numbers: "us" goes from 1 to 11. "US" stays 0 because the match is by exact case.
        // "fr" has no entry, and the saved list shows that no entry is added for it.
        model.AddCountryData("us", 10);
        model.AddCountryData("fr", 3);

        List<CountryData> saved = new GameCountryScoreStateModel().CountryDataList;
        Assert.Equal(new[] { "us:11", "US:0", "de:4" }, saved.ConvertAll(c => c.countrySimpleName + ":" + c.score));
    }
}
