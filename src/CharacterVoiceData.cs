/*
 * Looks up character voice entries by prefab name in one of two XML files, chosen by the voice
 * setting each time Data is read. Korean and any unrecognized setting share one cache, and
 * Japanese has its own. Each is loaded only on first use, and ReGameInit clears both. The lookups
 * take the first entry with a matching prefab name and build its clip list before returning a
 * random clip or the entry itself.
 */
using System;
using System.Xml.Serialization;

public class CharacterVoiceData
{
    #region value
    private static CharacterVoiceBasicList      _characterVoiceBasicList;       // 한국어 XML 파일 (기본,공식)
    private static CharacterVoiceBasicList      _characterVoiceBasicListJAP;    // 일본어 XML 파일 (캡션번역)
    #endregion

    #region Func
    public CharacterVoiceData()
    {
    }
    public static void ReGameInit()
    {
        _characterVoiceBasicList = null;
        _characterVoiceBasicListJAP = null;
    }
    // Data를 Get할때 사용하는 함수.
    public static CharacterVoiceBasicList Data
    {
        get
        {
            // The setting is read on every access, so switching the voice type takes effect on the
            // next lookup.
            VoiceType _voiceInfo = GameSettingManager.GameSettingData.GetVoiceType();
            switch( _voiceInfo)
            {
                case VoiceType.KOREAN_DEFAULT:
                        {
                            if (_characterVoiceBasicList == null)
                            {
                                _characterVoiceBasicList = XmlManager.LoadXML("CharacterVoiceBasicList", typeof(CharacterVoiceBasicList)) as CharacterVoiceBasicList;
                            }
                            return _characterVoiceBasicList;
                        }
                case VoiceType.JAPANESE:
                        {
                            if (_characterVoiceBasicListJAP == null)
                            {
                                _characterVoiceBasicListJAP = XmlManager.LoadXML("CharacterVoiceBasicList_JAP", typeof(CharacterVoiceBasicList)) as CharacterVoiceBasicList;
                            }
                            return _characterVoiceBasicListJAP;
                        }
                default:
                        {
                            if (_characterVoiceBasicList == null)
                            {
                                _characterVoiceBasicList = XmlManager.LoadXML("CharacterVoiceBasicList", typeof(CharacterVoiceBasicList)) as CharacterVoiceBasicList;
                            }
                            return _characterVoiceBasicList;
                        }
            }
        }
    }

    // 해당 캐릭터 프리팹에 연결된 음성 파일 이름 출력.
    public static string GetVoiceFileNameList(string _npcPrefabName)
    {
        // Returns null when the prefab has no entry, but "none" when the entry exists and has no
        // clips.
        CharacterVoiceBasic _characterVoiceBasic = Data._itemList.Find(r => r._prefabName == _npcPrefabName);
        if (_characterVoiceBasic == null)
        {
            return null;
        }

        _characterVoiceBasic.SetVoiceFileList();
        return _characterVoiceBasic.GetRandVoiceFileName();
    }


    // 해당 캐릭터의 CharacterVoiceBasic을 반환
    public static CharacterVoiceBasic GetCharacterVoiceBasic(string _npcPrefabName)
    {
        // Unlike GetVoiceFileNameList, a missing entry is also logged here.
        CharacterVoiceBasic _characterVoiceBasic = Data._itemList.Find(r => r._prefabName == _npcPrefabName);
        if (_characterVoiceBasic == null)
        {
            GameUtil.Log("GetCharacterVoiceBasic characterVoiceBasic is NULL!!!");
            return null;
        }

        // Builds the clip list so the caller can call GetRandVoiceFileName on the returned entry
        // directly.
        _characterVoiceBasic.SetVoiceFileList();
        return _characterVoiceBasic;
    }

    // 해당 캐릭터에 음성파일이 있는지 체크
    public static bool IsVoiceFileNameList(string _npcPrefabName)
    {
        CharacterVoiceBasic _characterVoiceBasic = Data._itemList.Find(r => r._prefabName == _npcPrefabName);

        if (_characterVoiceBasic == null)
        {
            return false;
        }

        // Checks the raw fields without building the clip list; a field counts as empty only when
        // it equals "none".
        if (_characterVoiceBasic._voice1 == "none" &&
            _characterVoiceBasic._voice2 == "none" &&
            _characterVoiceBasic._voice3 == "none")
        {
            return false;
        }

        return true;
    }
    #endregion
}
