/// <summary>
/// What a new account starts with.
/// </summary>
public class NewbieContentsBasicList
{
    public int _defaultDeckSlot; // saved-deck slots before any is bought
}
