/*
 * Shows a confirmation window for linking a platform account to the current game account,
 * comparing the already linked account's info with the current user's ID, level and jewel count.
 * SetGearingInfo must run first, because it stores the gearing data that the text setup and the OK
 * path both read. OK either warns guests through a yes/no message box or goes straight to OnMsgOk,
 * which starts the link. The _msgBoxType field records which prompt is pending, so OnMsgOk and
 * OnClose know whether they are answering the link warning or the forced restart notice.
 */
using UnityEngine;

public class AccountGearingWindow : MonoBehaviour 
{
	#region Value
	public UILabel _labelTitle;
	public UILabel _gearingWorrningInfo;
	public UILabel _labelPrevText;
	public UILabel _labelPrevInfo;
	public UILabel _lableCurrentText;
	public UILabel _labelCurrentInfo;
	public Color _colorRed;
	public Color _colorYellow;

	/// <summary>
	/// Kinds of pending prompt; the warning kind is 0, so a fresh window counts as being in the
	/// warning state.
	/// </summary>
	enum AccountGearingWindowMsgType
	{
		AGWMT_WARRNING = 0,		// 계정 합쳐질때 메세지 박스
		AGWMT_REGAME			// 계정 강제로 바뀔때 메세지 박스
	}
	
	private AccountGearingWindowMsgType _msgBoxType;
	private PlatformGearingData _data;
	#endregion

	#region Func
	private void SetGearingInfo(PlatformGearingData _platformGearingData)
	{
		_data = _platformGearingData;
		// SetWindowText reads _data._type, so _data has to be assigned before this call.
		SetWindowText();

		_labelPrevInfo.text = _data.GetAlreadyAccountInfo();
		
		// Fills placeholders {0} to {4} of the template by plain string replacement; a placeholder
		// missing from the template is simply not filled.
		string _infoString = LocalTextData.GetLocalText(844);
		_infoString = _infoString.Replace("{0}", UserDataManager.UserData.GetID());
		_infoString = _infoString.Replace("{1}", UserDataManager.UserData.GetLevel().ToString());
		_infoString = _infoString.Replace("{2}", LocalTextData.GetLocalText(1121));
		_infoString = _infoString.Replace("{3}", LocalTextData.GetLocalText(2233));
		_infoString = _infoString.Replace("{4}", UserDataManager.UserData.GetJewelry().ToString());
		
		_labelCurrentInfo.text = _infoString;
	}
	
	public void OnClickOk()
    {
		if (FindObjectManager.instance)
		{
			// Marks the pending prompt as the link warning, so the answer reaches the link branch
			// of OnMsgOk.
			_msgBoxType = AccountGearingWindowMsgType.AGWMT_WARRNING;

			// 게스트일때 경고 메시지
			if (UserDataManager.UserData.GetPlatformLoginType() == (int)PlatformLoginType.GUEST)
			{
				FindObjectManager.instance.SetMessageBox(
					new MessageBoxData(
					LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(1700)),
					gameObject,
					MsgBoxType.MSG_YESNO,
					0f,
					2173,
					1693));
			}
			else
			{
				// Non-guest users skip the warning and start the link at once.
				OnMsgOk();
			}
		}
	}

	public void OnClose()
    {
		// Cancelling is reported to the platform only for the link warning in Korean builds;
		// closing after the restart notice does nothing.
		if (_msgBoxType == AccountGearingWindowMsgType.AGWMT_WARRNING && AppLocaleData.IsKORBuild())
			PlatformManager.OnCancleAccoutGearing();
	}
	
	void OnMsgOk()
    {
		if (_msgBoxType == AccountGearingWindowMsgType.AGWMT_WARRNING)
        {
            // Korean builds go through member-choice login; other builds connect with the provider
            // and user SRL taken from the gearing data.
            if (AppLocaleData.IsKORBuild())
                PlatformManager.OnLoginByMemberChoice(gameObject, false);
            else
                PlatformManager.ConnectByChoice(gameObject, _data.GetProvider(), _data.GetConnectUserSRL());
		}
		else if(_msgBoxType == AccountGearingWindowMsgType.AGWMT_REGAME)
		{
            // The title scene is loaded only after the fade-in finishes, through OnCompleteFadeIn.
            BlackScene.instance.SetFadeIn(OnCompleteFadeIn);
        }
	}
	
	void OnMsgX()
    {
	}

    void OnCompleteFadeIn()
    {
        LoadingManager.LoadLevelDirect((int)ESceneIndex.GAME_TITLE, string.Empty);
    }

	void OnRequestPlatformLogin()
	{
		GameUtil.Log("OnRequestPlatformLogin");

        WebServerModule.instance.Request(new PlatformLoginRequest(gameObject));
	}
	
	void OnCompletePlatformLoginByOtherId()
	{
		if (FindObjectManager.instance)
		{
			// Switches to the restart state, so the answer to this quit box is handled by the
			// fade-and-reload branch of OnMsgOk.
			_msgBoxType = AccountGearingWindowMsgType.AGWMT_REGAME;

			FindObjectManager.instance.SetMessageBox(
				new MessageBoxData(
				LocalTextData.GetLocalText(1317), gameObject,
                MsgBoxType.MSG_QUIT, 0f, MsgCommandType.MCT_NONE, 
                string.Empty, string.Empty, "GUI1*textbar_char1"));
		}
	}

	void SetWindowText()
	{
		// Korean builds always use the guest-style texts in red; other builds pick guest or
		// non-guest texts by login type, shown in red or yellow.
		if (AppLocaleData.IsKORBuild())
		{
			_labelTitle.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2192));
			_labelPrevText.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2193));
			_lableCurrentText.text = LocalTextData.GetLocalText(2194); 
			_gearingWorrningInfo.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2195));
			_labelCurrentInfo.color = _colorRed;
		}
		else 
		{
			_labelTitle.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2192));
			_labelPrevText.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2193));

			if (UserDataManager.UserData.GetPlatformLoginType() == (int)PlatformLoginType.GUEST)
			{
				_lableCurrentText.text = LocalTextData.GetLocalText(2194);
				_gearingWorrningInfo.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(2195));
				_labelCurrentInfo.color = _colorRed;

			}
			else 
			{
				_lableCurrentText.text = LocalTextData.GetLocalText(824);
				_gearingWorrningInfo.text = LocalTextData.RepleaceStringByPlatformLoginType(_data._type, LocalTextData.GetLocalText(825));
				_labelCurrentInfo.color = _colorYellow;
			}
		}
	}

	#endregion
}
