/*
 * Reads the Resources text asset named localization as JSON into a key-to-text dictionary once at
 * Awake, then GetLocalizedValue answers lookups from it, returning a fixed placeholder for any
 * unknown key.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LocalizationData
{
	public LocalizationItem[] items;
}

[System.Serializable]
public class LocalizationItem
{
	public string key;
	public string value;
}

/// <summary>
/// Loads the localization JSON from Resources and answers texts by key.
/// </summary>
public class LocalizationManager : Singleton<LocalizationManager>
{
	private const string K_MissingText = "Localized text not found";

	private Dictionary<string, string> localizedText;

	public override void Awake()
	{
		base.Awake();
		localizedText = new Dictionary<string, string>();
		LocalizationData data = JsonUtility.FromJson<LocalizationData>(Resources.Load<TextAsset>("localization").text);
		foreach (LocalizationItem item in data.items)
		{
			// Indexer assignment instead of Add, so a duplicated key keeps the last value rather
			// than throwing.
			localizedText[item.key] = item.value;
		}
	}

	public string GetLocalizedValue(string key)
	{
		string result;
		if (!localizedText.TryGetValue(key, out result))
		{
			result = K_MissingText;
		}
		return result;
	}
}
