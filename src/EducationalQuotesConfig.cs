/*
 * A quote list kept as a ScriptableObject asset. The instance property loads it from Resources
 * "Config/EducationalQuotes" on first access and caches it, and Unload releases that asset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EducationalQuotesList
{
	public string Quote;
}

public class EducationalQuotesConfig : ScriptableObject
{
	private static EducationalQuotesConfig _instance;
	public static EducationalQuotesConfig instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Resources.Load<EducationalQuotesConfig>("Config/EducationalQuotes");
			}

			return _instance;
		}
	}

    public List<EducationalQuotesList> educationalQuotesList;

    public static void Unload()
	{
		if (_instance != null)
		{
			Resources.UnloadAsset(_instance);
		}
	}
}
