/// <summary>
/// Account that the player signs in with; the lower-case name is the platform SDK's provider.
/// </summary>
public enum PlatformLoginType
{
    GUEST = 0,
    GOOGLE = 1,
    FACEBOOK = 2,
    GAMECENTER = 3,
}
