/*
 * Timed announcement banner. AnnounceBoxData holds a message and a lifetime measured from its
 * construction, and AnnounceBox lays the message out next to a point sprite and hides itself once
 * the data reports its end.
 */
using UnityEngine;
using System.Collections;

public class AnnounceBoxData
{
	public AnnounceBoxData(string _text, int _seconds)
	{
		_message = _text;
		_remainSeconds = _seconds;
		_currentTicks = System.DateTime.Now.Ticks;
	}

	public bool IsEnd()
	{
		if (_message == string.Empty)
			return true;

		// Ticks are 100 ns each, so dividing by 10,000,000 and truncating gives whole elapsed
		// seconds; with _remainSeconds of 5, IsEnd becomes true once 6 full seconds have passed.
		int _passedSeconds = (int)((System.DateTime.Now.Ticks - _currentTicks) / 10000000f);
		if (_passedSeconds > _remainSeconds)
			return true;

		return false;
	}

	public string _message;
	public int _remainSeconds;

	private long _currentTicks;
}

public class AnnounceBox : MonoBehaviour
{
	#region Value

    public UILabel _labelText;
    public Transform _transformText;
    public Transform _transformPoint;
    public UISprite _spritePoint;

    public UISprite _spriteWindow;
    public int _windowHeight;

    AnnounceBoxData _announceBoxData = null;

    int _textWidth = 0;
	#endregion

	void SetAnnounce(AnnounceBoxData _data)
    {
		_announceBoxData = _data;

		if (_announceBoxData.IsEnd())
		{
			gameObject.SetActive(false);
		}
		else
		{

			// The first label width is kept, so each new message is laid out from the original
			// width and not from the previous message's natural size.
			if (_textWidth == 0)
				_textWidth = _labelText.width;

			_labelText.width = _textWidth;
			_labelText.text = _announceBoxData._message;

			_labelText.AssumeNaturalSize();
			
			// The window grows by the label height beyond one font line; a base height of 60 with
			// a 48-high label at font size 24 gives 84.
			_spriteWindow.height = _windowHeight + (_labelText.height - _labelText.fontSize);

			// 중간 위치 잡기.
			// 포인트 부분을 포함한 중앙 기준 연출을 작성한다.
			
			// 포인트와 텍스트를 붙여놓은 사이즈 계산
			float _width = _spritePoint.width + _labelText.width + 3;

			// 왼쪽 위치 기준으로 계산
			float _position = -(_width * 0.5f);

			// 포인트 부분 총 너비
			float _pointPosition = (_position) + (_spritePoint.width * 0.5f);
			// The point and the text are centred as one block with a 3-unit gap; point width 20
			// and text width 100 give a total of 123, a point centre of -51.5 and a text centre of
			// 11.5.
			_transformPoint.localPosition = new Vector3(_pointPosition, _transformPoint.localPosition.y, _transformPoint.localPosition.z);
			
			// 텍스트 부분 총 너비
			float _textPosition = (_pointPosition) + (_spritePoint.width * 0.5f) + 3.0f + (_labelText.width * 0.5f);
			_transformText.localPosition = new Vector3(_textPosition, _transformText.localPosition.y, _transformText.localPosition.z);
			
			// Restarting the check coroutine makes a new announcement replace any earlier
			// countdown.
			StopAllCoroutines();
			StartCoroutine("InActiveSeconds");
		}
	}
	
    IEnumerator InActiveSeconds()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if (_announceBoxData == null || _announceBoxData.IsEnd())
            break;
        }

		gameObject.SetActive(false);
    }
}
