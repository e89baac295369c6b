/// <summary>
/// Event kinds of the event table by period: an event dungeon opened directly for its stage index.
/// </summary>
public enum EventPeriodType
{
    EVENT_TYPE_DIRECT = 7,
    EVENT_TYPE_GROWTH_DUNGEON_LOW = 8,
}
