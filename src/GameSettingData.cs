using UnityEngine;

/// <summary>
/// The player's game settings, kept in PlayerPrefs.
/// </summary>
public class GameSettingData
{
    private const string _languageKey = "GameSettingLanguage";
    private const string _voiceKey = "GameSettingVoice";

    public LanguageType GetLanguegeType()
    {
        return (LanguageType)PlayerPrefs.GetInt(_languageKey, (int)LanguageType.LT_KOREAN);
    }

    public VoiceType GetVoiceType()
    {
        return (VoiceType)PlayerPrefs.GetInt(_voiceKey, (int)VoiceType.KOREAN_DEFAULT);
    }

    /// <summary>
    /// Whether the switch setting is on; every switch is on until the player turns it off.
    /// </summary>
    public bool IsSwitchOption(GameSettingSwitchType _switchType)
    {
        return PlayerPrefs.GetInt("GameSettingSwitch" + (int)_switchType, 1) == 1;
    }
}
