/// <summary>
/// Kinds of festival package, as the festival table names them.
/// </summary>
public enum FestivalPackageType
{
    FPT_NONE = 0,
    FPT_ATTENDANCE = 1,
    FPT_NEWBIE_ATTENDANCE = 2,
    FPT_SIX_DEVIL_STAR = 3,
}
