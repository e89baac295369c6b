/// <summary>
/// Voice language chosen in the settings: the Korean voices, or the Japanese ones.
/// </summary>
public enum VoiceType
{
    KOREAN_DEFAULT = 0,
    JAPANESE = 1,
}
