/// <summary>
/// Asks for another player's card: the week's duel rank and rating and the seconds since the
/// last access. The card kept for the player takes them and needs no more asking.
/// </summary>
public class OtherUserDataRequest : WebRequestBasic
{
    private uint _ownerIndex;

    public OtherUserDataRequest(uint _ownerIndex, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("otherUserData", _onDelegate)
    {
        this._ownerIndex = _ownerIndex;
        this._requestJson.AddField("target_owner_index", _ownerIndex.ToString());
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result != 0)
        {
            return RequestComplete(_result);
        }

        GamePlayerInfoCardBasic _cardBasic = GamePlayerInfoManager.GetPlayerInfoCardByIndex(_ownerIndex);
        if (_cardBasic == null)
        {
            _cardBasic = new GamePlayerInfoCardBasic();
            _cardBasic._ownerIndex = _ownerIndex;
            GamePlayerInfoManager.SetPlayerInfoCard(_cardBasic);
        }
        _cardBasic._weekDuelRank = int.Parse(GetJsonToString(_json, "week_duel_rank"));
        _cardBasic._weekDuelRating = int.Parse(GetJsonToString(_json, "week_duel_rating"));
        _cardBasic._accessSeconds = int.Parse(GetJsonToString(_json, "access_seconds"));
        _cardBasic._isSync = false;
        return _result;
    }
}
