/// <summary>
/// The arena battle room's state: before the picks, the six placing steps (red places in the odd
/// steps, blue in the even ones), then the battle. The steps are numbered so that ARS_STEP1 is 2, as
/// the pick order counts its steps from there.
/// </summary>
public enum ArenaRoomState
{
    ARS_NONE = 0,
    ARS_READY,
    ARS_STEP1,
    ARS_STEP2,
    ARS_STEP3,
    ARS_STEP4,
    ARS_STEP5,
    ARS_STEP6,
    ARS_BATTLE,
}
