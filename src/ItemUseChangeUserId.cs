/// <summary>
/// Uses a nickname change ticket: once the server accepts it, the asked nickname becomes the user's,
/// and the ticket's stack takes the reply's count.
/// </summary>
public class ItemUseChangeUserId : WebRequestBasic
{
    private uint _invenIndex;
    private string _nickName;

    public ItemUseChangeUserId(uint _invenIndex, string _nickName, WebRequestBasic.RequestCompleteDelegate _onDelegate) : base("itemUseChangeUserId", _onDelegate)
    {
        this._invenIndex = _invenIndex;
        this._nickName = _nickName;
        _requestJson.AddField("inven_index", _invenIndex.ToString());
        _requestJson.AddField("user_id", _nickName);
    }

    public override int OnRequestParse(JSONObject _json)
    {
        int _result = int.Parse(GetJsonToString(_json, "result"));
        if (_result == 0)
        {
            UserDataManager.UserData.SetID(_nickName);
            ItemInvenManager.SetItemCount(_invenIndex, int.Parse(GetJsonToString(_json, "item_count")));
        }
        return RequestComplete(_result);
    }
}
