using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a popup in over the seconds that ActiveProcess gives, and out again over the same time,
/// after which the popup closes.
/// </summary>
public class PopupFadeProcess : MonoBehaviour
{
	private float _alpha = 1f;
	private float _fadeTime = 0f;

	void SetColor(float _value)
	{
		_alpha = _value;
	}

	void StopAllProcess()
	{
		StopAllCoroutines();
	}

	void ActiveProcess(float _seconds)
	{
		_fadeTime = _seconds;
		StopAllCoroutines();
		StartCoroutine(Fade(1f, false));
	}

	void InActiveProcess()
	{
		StopAllCoroutines();
		StartCoroutine(Fade(0f, true));
	}

	IEnumerator Fade(float _target, bool _isClose)
	{
		float _start = _alpha;
		float _currentTime = 0f;
		while (_currentTime < _fadeTime)
		{
			yield return null;
			_currentTime += Time.deltaTime;
			SetColor(_start + (_target - _start) * System.Math.Min(1f, _currentTime / _fadeTime));
		}
		SetColor(_target);
		if (_isClose)
		{
			gameObject.SetActive(false);
		}
	}
}
