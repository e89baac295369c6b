/*
 * Hides itself on close and registers with BackButtonManager while active; opening it also clears
 * ArenaTournamentManager.IsUpperRoundAdvance.
 */
using UnityEngine;

public class ArenaTournamentUpperRoundAdvanceWindow :
    MonoBehaviour
{
    public GameObject _objectTitle;
    public GameObject _objectTitleUnder;

    /// <summary>
    /// クローズボタン押下処理
    /// </summary>
    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }

  void OnEnable()
  {
    BackButtonManager.OpenWindow(gameObject);

    // Cleared on every enable, so the flag reads false once this window has been shown.
    ArenaTournamentManager.IsUpperRoundAdvance = false;
  }

  void OnDisable()
  {
    BackButtonManager.CloseWindow(gameObject);
  }

  void OnClose()
  {
    OnClickClose();
  }

    /// <summary>
    /// タイトルのテキスト設定
    /// </summary>
    /// <param name="_title">テキスト</param>
    void SetTitle(string _title)
    {
        _objectTitle.SetActive(true);
        // SendMessage calls SetText on components of each title object; both get the same text.
        _objectTitle.SendMessage("SetText", _title);
        _objectTitleUnder.SetActive(true);
        _objectTitleUnder.SendMessage("SetText", _title);
    }

}
