/*
 * Loads animation entries from a JSON resource once, at construction, and keeps them both as a
 * list for random picks and as a dictionary indexed by Key for lookups.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using TabTale;

public class AnimationConfigData
{
	private List<CCAnimationData> _animationConfig;

	private Dictionary<string, CCAnimationData> _animationDictionary;

	public AnimationConfigData ()
	{
		Init ();
	}

	void Init()
	{
		LoadConfig ();
	}

	void LoadConfig()
	{
		string configPath = "Config/animConfig";
		TextAsset animationConfigText = Resources.Load<TextAsset>(configPath);
		// When the resource is missing, both fields stay null.
		if (animationConfigText == null)
		{
			return;
		}
		_animationConfig = JsonMapper.ToObject<List<CCAnimationData>> (animationConfigText.text);
		_animationDictionary = new Dictionary<string, CCAnimationData> ();
		foreach (CCAnimationData animationData in _animationConfig)
		{
			// Add throws on a duplicate Key, which stops the load partway.
			_animationDictionary.Add (animationData.Key, animationData);
		}
	}

	public CCAnimationData GetCCAnimationData(string key)
	{
		Debug.LogError (key);
		// Unknown keys return null instead of throwing.
		if (_animationDictionary.ContainsKey (key))
		{
			return _animationDictionary [key];
		}
		return null;
	}

	public CCAnimationData GetRandomCCAnimationData()
	{
		return _animationConfig.GetRandomItem<CCAnimationData> ();
	}
}
