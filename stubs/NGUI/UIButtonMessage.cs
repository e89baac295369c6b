// Stand-in for NGUI's UIButtonMessage: a button that sends a message to its target when clicked.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (target != null && !string.IsNullOrEmpty(functionName))
            target.SendMessage(functionName);
    }
}
