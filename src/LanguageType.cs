/// <summary>
/// Text language chosen in the settings; the value indexes per-language lists such as the
/// maintenance announcement.
/// </summary>
public enum LanguageType
{
    LT_KOREAN = 0,
    LT_ENGLISH = 1,
}
