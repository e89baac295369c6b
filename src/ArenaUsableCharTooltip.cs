/*
 * Tooltip popup whose help text is set only once in Awake from ArenaBattleInfoData, so later
 * changes to that text do not show. It registers with BackButtonManager while enabled, and OnClose
 * closes through the same deactivation as the close button.
 */
using UnityEngine;

public class ArenaUsableCharTooltip : MonoBehaviour
{
	//====================================================================================
	//										Variable
	//====================================================================================
    public GameObject _objectHelpText;
    
    void Awake()
    {
        _objectHelpText.SendMessage("SetText", ArenaBattleInfoData.Info._toolTipText);
    }
    
    void OnEnable() {
        BackButtonManager.OpenWindow(gameObject);        
    }

    void OnDisable() 
    {
		BackButtonManager.CloseWindow(gameObject);
	}
    
    public void OnClickClose()  {
        this.gameObject.SetActive( false );
    }

    void OnClose() {
        OnClickClose();
    }
}
