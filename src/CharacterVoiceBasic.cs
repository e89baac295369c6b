/*
 * One character's voice entry from XML. It maps a prefab name to up to three voice clip names,
 * where "none" marks an unused slot.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
/*
캐릭터 타입 정보
*/
public class CharacterVoiceBasic
{
    public string _prefabName = "none";
    public string _voice1 = "none";
    public string _voice2 = "none";
    public string _voice3 = "none";
    public string _matching = "none";
    public string _battleResult = "none";
    public int _actorName;

    [NonSerialized]
    public List<string> _voiceFileNameList;

    #region Func
    public void SetVoiceFileList()
    {
        if( _voiceFileNameList == null )
        {
            _voiceFileNameList = new List<string>();
        }

        // The list is built only once. A non-empty list is kept as it is, so later changes to the
        // three voice fields do not show up in it.
        if ( _voiceFileNameList.Count != 0)
        {
            return;
        }

        if(_voice1 != null && _voice1 != "none")          { _voiceFileNameList.Add(_voice1); }
        if (_voice2 != null && _voice2 != "none")          { _voiceFileNameList.Add(_voice2); }
        if (_voice3 != null && _voice3 != "none")          { _voiceFileNameList.Add(_voice3); }
    }

    public string GetRandVoiceFileName()
    {
        if ( _voiceFileNameList == null || _voiceFileNameList.Count <= 0 )
        {
            return "none";
        }

        // Unity's integer Random.Range excludes the upper bound, so each stored clip is picked
        // with equal chance.
        int _rand = UnityEngine.Random.Range(0, _voiceFileNameList.Count);
        return _voiceFileNameList[_rand];
    }
    #endregion
}
