using UnityEngine;

//================================================================================
// CampaignMode TabButton.
//================================================================================
public class CampaignTabButton : MonoBehaviour
{
	public	UISprite _backButton;						// Current Button Background Sprite

	public	UILabel _labelTitle;						// Current Button Title Text
	public	GameObject _containObejct;					// content object

	public	string _normalName;							// Normal Tab Button Background Sprite name

	public	Vector2 _normalSize;						// Normal tab button size
	public	Vector3 _normalPos;							// Normal Tab Button Content Text Position

	public	Color _normalColor1;						// Normal Tab Button Content Text TOP color
	public	Color _normalColor2;						// Normal Tab Button Content Text BOT color

	public	int _normalFontSize;						// Normal Tab Button Content Text Font Size

	public	int _normalDepth = -5;						// Normal Tab Button Background Depth

	public	string _selectName;							// Select Tab Button Background Sprite Name

	public	Vector2 _selectSize;						// Select tab button size
	public	Vector3 _selectPos;							// Select Tab Button Content Text Position

	public	Color _selectColor1;						// Select Tab Button Content Text TOP  color
	public	Color _selectColor2;						// Select Tab Button Content Text BOT color

	public	int _selectFontSize;						// Select Tab Button Content Text Font Size

	public	int _selectDepth = -4;						// Select Tab Button Background Depth

	public	bool _selectTab = false;					// Select Tab
	public	StageLevelValue _uniqueIndex = StageLevelValue.SLV_LEVEL0;			// StageLevel


	private GameObject _objectParent;					// Parent Object.

	//--------------------------------------------------------------------------------
	// Connect the parent.
	//--------------------------------------------------------------------------------
	void	SetObjectParent( GameObject _parent )
	{
		_objectParent = _parent;
	}

	//--------------------------------------------------------------------------------
	// Call when pressed or depressed.
	// Send OnSelect message.
	//--------------------------------------------------------------------------------
	void OnPress( bool _pressed )
	{
		// The tab is selected on press-down, not on release.
		if ( _pressed == true )
			SelectTab();
	}


	//--------------------------------------------------------------------------------
	// Select Tab.
	//--------------------------------------------------------------------------------
	void	SelectTab()
	{
		_selectTab = true;

		if( _objectParent )
		{
			// The parent is told first so it can unselect every other tab before this one changes
			// look.
			_objectParent.SendMessage( "OnSelect", (int)_uniqueIndex );
		}
		
		// The collider is turned off so pressing the selected tab again does nothing; UnSelectTab
		// turns it back on.
		gameObject.GetComponent<Collider>().enabled = false;
		
		// Selected depth is above normal depth (-4 vs -5 by default) so the selected tab draws
		// over its neighbours.
		_backButton.depth = _selectDepth;
		_backButton.spriteName = _selectName;
		_backButton.width = (int)_selectSize.x;
		_backButton.height = (int)_selectSize.y;
		_backButton.transform.localPosition = _selectPos;
		
		_labelTitle.gradientTop = _selectColor1;
		_labelTitle.gradientBottom = _selectColor2;
		_labelTitle.fontSize = _selectFontSize;


		//  _containObejct(CampaignModeGUI) Send
		if( _containObejct )
		{
			// The level must be set before StageAutoSelect so the auto-selection uses the new
			// level.
			_containObejct.SendMessage( "SelectLevel", (int)_uniqueIndex );
			_containObejct.SendMessage( "StageAutoSelect" );
		}
	}

	//--------------------------------------------------------------------------------
	// Initialization of tabs. (Set as original)
	//--------------------------------------------------------------------------------
	void	UnSelectTab ()
	{
		_selectTab = false;
		
		gameObject.GetComponent<Collider>().enabled = true;
		
		_backButton.depth = _normalDepth;
		_backButton.spriteName = _normalName;
		_backButton.width = (int)_normalSize.x;
		_backButton.height = (int)_normalSize.y;
		_backButton.transform.localPosition = _normalPos;

		
		_labelTitle.gradientTop = _normalColor1;
		_labelTitle.gradientBottom = _normalColor2;
		_labelTitle.fontSize = _normalFontSize;
	}
}
