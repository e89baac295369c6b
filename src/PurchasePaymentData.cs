/// <summary>
/// A paid purchase that waits to be checked with the server and delivered.
/// </summary>
public class PurchasePaymentData
{
    public string _developer_payload;
    public string _purchase_token;
    public string _transaction_id;
    public string _pay_id;
    public string _store_product_id;

    /// <summary>
    /// Sent to the server and not answered yet.
    /// </summary>
    public bool _isRequest = false;

    /// <summary>
    /// Delivered.
    /// </summary>
    public bool _isFinish = false;

    public PurchasePaymentData(string _developer_payload, string _purchase_token, string _transaction_id, string _pay_id, string _store_product_id)
    {
        this._developer_payload = _developer_payload;
        this._purchase_token = _purchase_token;
        this._transaction_id = _transaction_id;
        this._pay_id = _pay_id;
        this._store_product_id = _store_product_id;
    }

    /// <summary>
    /// The server can check it: it names its payment, its token and its product.
    /// </summary>
    public bool IsOk()
    {
        return !string.IsNullOrEmpty(_pay_id) && !string.IsNullOrEmpty(_purchase_token) && !string.IsNullOrEmpty(_store_product_id);
    }
}
