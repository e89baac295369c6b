using UnityEngine;

/// <summary>
/// A login button of the title: signs in with its account type through PlatformManager.
/// </summary>
public class PlatformLoginButton : MonoBehaviour
{
    public PlatformLoginType _loginType = PlatformLoginType.GUEST;

    public void OnClick()
    {
        PlatformManager.Login(_loginType);
    }
}
