/*
 * Row data for one chapter of a campaign season, holding its season, its index and the chapter
 * name looked up from campaign data.
 */
using UnityEngine;

public class StroyTalkBookUIInfo
{  
    public int _season;
    public int _index;
    public string _chapterName;         // 챕터 이름

    public StroyTalkBookUIInfo( int _season, int _index )
    {
        this._season = _season;
        this._index = _index;
        CampaignModeChapterBasic basic = CampaignModeData.Data(_season).GetChapterBasicbyIndex(_index);
        _chapterName = basic._chapterName;
    }
}
