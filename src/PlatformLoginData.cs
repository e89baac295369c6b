using UnityEngine;

/// <summary>
/// A platform account as a settings button names it: its type, and the object that receives the
/// platform's answers by message.
/// </summary>
[System.Serializable]
public class PlatformLoginData
{
    public PlatformLoginType _type = PlatformLoginType.GOOGLE;
    public GameObject _objectTarget;

    /// <summary>
    /// The platform SDK's name of the account type.
    /// </summary>
    public string GetProvider()
    {
        return _type.ToString().ToLower();
    }
}
