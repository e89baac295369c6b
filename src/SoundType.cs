/// <summary>
/// Kind of sound: background music, or an effect played over it.
/// </summary>
public enum SoundType
{
    ST_BGM = 0,
    ST_EFFECT,
}
