using UnityEngine;

/// <summary>
/// The player's game settings, kept in PlayerPrefs.
/// </summary>
public class GameSettingData
{
    private const string _languageKey = "GameSettingLanguage";

    public LanguageType GetLanguegeType()
    {
        return (LanguageType)PlayerPrefs.GetInt(_languageKey, (int)LanguageType.LT_KOREAN);
    }
}
