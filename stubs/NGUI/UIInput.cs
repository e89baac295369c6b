// Stand-in for NGUI's input field: keeps the typed value, shows it on its label and calls its
// change delegates. The keyboard is the host's: the Launcher types into it with Insert.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? string.Empty;
            if (label != null)
                label.text = mValue;
        }
    }

    /// <summary>Types the text at the end of the value.</summary>
    public void Insert(string _text)
    {
        value = mValue + _text;
        EventDelegate.Execute(onChange);
    }
}

/// <summary>A method of a script that an NGUI widget calls, as the editor wires it.</summary>
public class EventDelegate
{
    private readonly MonoBehaviour _target;
    private readonly string _methodName;

    public EventDelegate(MonoBehaviour _target, string _methodName)
    {
        this._target = _target;
        this._methodName = _methodName;
    }

    public static void Execute(List<EventDelegate> _list)
    {
        foreach (EventDelegate _delegate in _list.ToArray())
            _delegate._target.SendMessage(_delegate._methodName);
    }
}
