/// <summary>
/// Whether a change of the inventory leaves something new for the lobby to mark.
/// </summary>
public enum IssueUpdateStateType
{
    NONE,
    UPDATE,
}
