/*
 * Single slot in a sequence row: SetData picks a background sprite path by value and shows the
 * number only when it is positive, SetFocus toggles the highlight, and Awake starts the slot blank
 * and unfocused.
 */
using UnityEngine;

public class ArenaBattleSequenceItem : MonoBehaviour 
{
	public GameObject _objectSequenceText = null;
	public GameObject _objectSequenceBackground = null;
	public GameObject _objectFocus = null;

	public string _firstSequence = string.Empty;
	public string _normalSequence = string.Empty;
	public string _disableSequence = string.Empty;

	private void Awake()
	{
		SetData(-1);
		SetFocus(false);
	}

	private void SetData(int _sequence)
	{
		string bgImagePath = string.Empty;
		// 0 selects the disabled sprite, 1 the first-placement sprite, and any other value,
		// including -1, the normal sprite.
		if(_sequence == 0)
		{
			bgImagePath = _disableSequence;
		}
		else if(_sequence == 1)
		{
			bgImagePath = _firstSequence;
		}
		else
		{
			bgImagePath = _normalSequence;
		}

		// The text is hidden first so that values of 0 or below leave no number from an earlier
		// call.
		_objectSequenceText.SetActive(false);
		if(_sequence > 0)
		{
			_objectSequenceText.SetActive(true);
			_objectSequenceText.SendMessage("SetText", _sequence.ToString());
		}
		_objectSequenceBackground.SendMessage("ChangeSpriteByPath", bgImagePath);
	}

	private void SetFocus(bool _isFocus)
	{
		_objectFocus.SetActive(_isFocus);
	}
}
