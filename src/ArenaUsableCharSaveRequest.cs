/*
 * Saves which character inventory indexes may be used in the arena. The constructor turns the list
 * into '*'-terminated text and keeps it in _sb. On success, the same text goes to
 * ArenaManager.SetUsableCharList, so local state matches what was sent. Results 1 to 3 show a
 * message box and return without RequestComplete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ArenaUsableCharSaveRequest : WebRequestBasic {
    /// <summary>
    /// The builder is kept as a field because OnRequestParse reuses the text built in the
    /// constructor.
    /// </summary>
    private StringBuilder _sb = new StringBuilder();

    public ArenaUsableCharSaveRequest(List<uint> _saveCharList, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("arenaUsableCharSave", _onDelegate) {
        for (int i = 0; i < _saveCharList.Count; i++) {
            // Each index is followed by '*', so [7, 12] becomes "7*12*" and an empty list sends an
            // empty string.
            this._sb.Append(_saveCharList[i]).Append("*");
        }
        this._requestJson.AddField("char_inven_index_list", this._sb.ToString());
    }

    public override int OnRequestParse(JSONObject _json) {
        int result = System.Convert.ToInt32(this.GetJsonToString(_json, "result"));
        switch (result) {
            case 0: {
                ArenaManager.SetUsableCharList(this._sb.ToString());
                break;
            }
            case 1: {
                if (FindObjectManager.instance == null) {
                    return result;
                }
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1802), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
            case 2: {
                if (FindObjectManager.instance == null) {
                    return result;
                }
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1814), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
            case 3: {
                if (FindObjectManager.instance == null) {
                    return result;
                }
                FindObjectManager.instance.SetMessageBox(new MessageBoxData(LocalTextData.GetLocalText(1794), null, MsgBoxType.MSG_SHADOW_OK, 0f, MsgCommandType.MCT_NONE, string.Empty, string.Empty, "GUI1*textbar_char1"));
                return result;
            }
        }
        // Result 0, and any result above 3, reach RequestComplete.
        return base.RequestComplete(result);
    }
}
