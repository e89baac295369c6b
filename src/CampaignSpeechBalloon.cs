/*
 * Sizes an NGUI speech bubble to fit its message and can place a next-talk button at its lower
 * right. Story notifications fill in the message and the speaker name.
 */
using UnityEngine;

//================================================================================
// CampaignMode SpeechBalloon.
//================================================================================
public class CampaignSpeechBalloon : MonoBehaviour
{
	public UISprite _backGroundSprite;		// sprite used for bubble background
	public UILabel _contentLabel;			// Bubble Window Content Display Label
	public UILabel _curLabelNpcName;		// Npc current name display label

	public GameObject _talkButtonObject;	// next conversation button
	private Transform _talkButtonTrans;		// next conversation button Transform

	//--------------------------------------------------------------------------------
	// Awake.
	//--------------------------------------------------------------------------------
	void	Awake()
	{
		if( _talkButtonObject != null )
		{
			// Cached once so that SetSpeechBalloon can position the button; it stays null when no
			// button object is assigned.
			_talkButtonTrans = _talkButtonObject.transform;
		}
	}

	//--------------------------------------------------------------------------------
	// Set the size of the bubble window from the size of the content area scale.
	//--------------------------------------------------------------------------------
	void	SetSpeechBalloon( string _msg, bool _isAvailableTalkButton )
	{
		_contentLabel.text = _msg;

		if (_backGroundSprite != null)
		{
			// Height starts as the label's printed height times its scale, then adds the sprite's
			// bottom (border.y) and top (border.w) borders and 2.8 times the label's offset below
			// the bottom border. For example, printed 60, scale 1, borders 10 and 10, label at y
			// -30: 60 + 20 + (30 - 10) * 2.8 = 136.
			float contentHeight = _contentLabel.printedSize.y * ( ( _contentLabel.transform.localScale ).y );

			Vector4 border = _backGroundSprite.border;

			contentHeight += border.y + border.w;
			contentHeight += ( -_contentLabel.transform.localPosition.y - border.y ) * 2.8f;
			if( _isAvailableTalkButton == true )
			{
				if( _talkButtonObject != null )
				{
					NGUITools.SetActive( _talkButtonObject, true );
				}
				
				// With the button, the height shrinks by 20 and the button is placed at (width -
				// 79, 25 - height), for example (width - 79, -91) when the height starts at 136.
				contentHeight += -20f;
				Vector3 backPos = new Vector3( ( _backGroundSprite.width - 62f ), -contentHeight, 0f );
				_talkButtonTrans.localPosition = backPos + new Vector3( -17, 25, 0 );
			}
			else
			{
				if( _talkButtonObject != null )
				{
					NGUITools.SetActive( _talkButtonObject, false );
				}
			}
			_backGroundSprite.height = Mathf.RoundToInt( contentHeight );
		}
	}

	//--------------------------------------------------------------------------------
	// Setting values from received notification
	//--------------------------------------------------------------------------------
	void	SetSpeechBalloonByNoti( StoryDataBasic _storyBasic )
	{
		string msg = string.Empty;
		if( _storyBasic != null )
		{
			msg = _storyBasic._storyDescription;
			_curLabelNpcName.text = _storyBasic._ararmCharacterName;

			// Strips the two-character text sequence \n rather than real line breaks.
			// Notifications always hide the talk button, and a null story changes nothing.
			msg = msg.Replace("\\n", string.Empty);

			SetSpeechBalloon( msg, false );
		}
	}
}
