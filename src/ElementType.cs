/// <summary>
/// Kinds of goods that the server names by number. 0 names none, so an unset type counts nothing.
/// The currencies share their numbers with CURRENCY_TYPE: the first commit sends gold as 7 and
/// jewelry as 8 (the tournament rewards, the gold prices), a ticket item as 6 and a random box
/// card as 5; a soul item is 19, as the received goods rows index their icons.
/// </summary>
public enum ElementType
{
    ET_NONE = 0,
    ET_CHAR = 1,
    ET_EQUIP = 2,
    ET_CASH = 3,
    ET_COSTUME = 4,
    ET_RANDOM_BOX = 5,
    ET_RESOURCES = 6,
    ET_GOLD = 7,
    ET_JEWELRY = 8,
    ET_MEDAL = 9,
    ET_HONORPOINT = 10,
    ET_ENERGY = 11,
    ET_MOVEMENT = 12,
    ET_ESCORTSTONE = 13,
    ET_ARENASWORD = 14,
    ET_DUELSWORD = 15,
    ET_NEWSTAR_DUELSWORD = 16,
    ET_MONSTER_HORN = 17,
    ET_EXP = 18,
    ET_SOUL_ITEM = 19,
    ET_COSTUME_DUNGEON_TICKET = 20,
    ET_RUNE_DUNGEON_TICKET = 21,
    ET_EX_ARENA_TIER = 101,
    ET_EX_DUEL_TIER = 102,
    ET_EX_NEW_STAR_DUEL_TIER = 103,
    ET_EX_REFUND_GROWTH_DAILYWIN = 104,
    ET_EX_REFUND_MOMENT = 105,
}
