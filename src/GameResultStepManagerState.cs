/// <summary>
/// The steps after a battle, in their order; each *_S step starts a part and its *_E step follows
/// when that part is done.
/// </summary>
public enum GameResultStepManagerState
{
    GRSM_NONE = 0,
    GRSM_BATTLE_SCRIPT_S,
    GRSM_BATTLE_SCRIPT_E,
    GRSM_RESULT_STAR_S,
    GRSM_RESULT_STAR_E,
    GRSM_USER_LEVEL_UP_S,
    GRSM_USER_LEVEL_UP_E,
    GRSM_TIER_CHANGE_S,
    GRSM_TIER_CHANGE_E,
    GRSM_RANDOMBOX_USE_S,
    GRSM_RANDOMBOX_USE_E,
    GRSM_RESULT_ICON_S,
    GRSM_RESULT_ICON_E,
    GRSM_LARGE_TALK_S,
    GRSM_LARGE_TALK_E,
    GRSM_NEW_CHAPTER_NORMAL,
    GRSM_NEW_CHAPTER_HARD,
    GRSM_NEW_SEASON,
    GRSM_ALL_CLEAR_SPINOFF,
    GRSM_MAIN_QUEST_S,
    GRSM_MAIN_QUEST_E,
    GRSM_RSULTWINDOW_BUTTON_S,
    GRSM_RSULTWINDOW_BUTTON_E,
    GRSM_BATTLE_REPEAT_CHECK,
}
