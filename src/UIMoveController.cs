using UnityEngine;

/// <summary>
/// Moves the lobby to a target that a button or the lobby's entry selects: target 1 opens the
/// campaign window, which then starts the target's stage. Other targets belong to windows that are
/// not in the build, and are logged.
/// </summary>
public class UIMoveController : MonoBehaviour
{
    public GameObject _objectCampaignWindow;
    public GameObject _objectCampaignModeGUI;

    void SelectTarget(UIMoveControllerBasic _basic)
    {
        if (_basic == null)
        {
            return;
        }
        if (_basic._targetType == 1)
        {
            _objectCampaignWindow.SetActive(true);
            _objectCampaignModeGUI.SendMessage("SelectTargetStage", _basic._value);
            return;
        }
        GameUtil.Log("UIMoveController : target " + _basic._targetType + " is not in the build");
    }
}
