using UnityEngine;

/// <summary>
/// The tutorial's focus outline (its script is not in the first commit): it moves to the spot that
/// a step points at, and a tap on it goes on, as a tap on the tutorial would.
/// </summary>
public class TutorialFocus : MonoBehaviour
{
    private GameObject _objectEventTrigger;

    void SetEventTrigger(GameObject _object)
    {
        _objectEventTrigger = _object;
    }

    void OutputSetFocus(Vector2 _position)
    {
        transform.localPosition = new Vector3(_position.x, _position.y, 0f);
    }

    public void OnClick()
    {
        if (_objectEventTrigger != null)
        {
            _objectEventTrigger.SendMessage("OnNextStepButton");
        }
    }
}
