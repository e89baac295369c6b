/*
 * Starts or stops the focus sprite's playback by sending it OnPlay or OnStop.
 */
using UnityEngine;

public class AttendanceFocusEffect : MonoBehaviour
{
    public GameObject _objectFocusSprite;

    void SetFocusFlicker(bool _isFlicker)
    {
        if (_isFlicker)
        {
            _objectFocusSprite.SendMessage("OnPlay");
        }
        else
        {
            _objectFocusSprite.SendMessage("OnStop");
        }
    }

}
