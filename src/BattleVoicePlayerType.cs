/// <summary>
/// When a character's voice plays in battle: on the result screen.
/// </summary>
public enum BattleVoicePlayerType
{
    BVPT_NONE = 0,
    BVPT_RESULT = 1,
}
