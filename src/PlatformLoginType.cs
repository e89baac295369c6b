/// <summary>
/// Account that the player signs in with; the lower-case name is the platform SDK's provider. A guest
/// is -1, the type that UserDataBasic keeps while no platform account is signed in.
/// </summary>
public enum PlatformLoginType
{
    GUEST = -1,
    GOOGLE = 1,
    FACEBOOK = 2,
    GAMECENTER = 3,
}
