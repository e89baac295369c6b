// Stand-in for the platform SDK (sign-in, account linking, billing, promotions): it signs nobody in
// to an outside service. Init succeeds; sign-in succeeds for a guest, with a guest account kept on
// this machine, and is refused for the other platforms, whose services are not here. Linking the
// signed-in member to a Google or Facebook account succeeds and is kept in PlayerPrefs; an account
// already kept for another member answers "already linked" with that member's id. Billing answers
// unpaid: a purchase fails as a cancelled payment does, and no unfinished purchase exists unless a
// test's own call adds one. Answers come back on the
// next frame, as the SDK's callbacks do, in the SDK's JSON message shape.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PmangPlus.Unity
{
    public class PPEventHandler
    {
        public readonly Action<string> _onSuccess;
        public readonly Action<string> _onFail;

        public PPEventHandler(Action<string> _onSuccess, Action<string> _onFail)
        {
            this._onSuccess = _onSuccess;
            this._onFail = _onFail;
        }
    }

    public class PPPlugController : MonoBehaviour
    {
        public const string GuestProvider = "guest";
        const string MemberIdKey = "PPGuestMemberId";

        private static PPPlugController _instance;
        public const string AlreadyLinkedCode = "20021";

        private readonly List<Action> _answers = new List<Action>();
        private readonly List<string> _unfinishedPurchases = new List<string>();
        private string _pendingProvider = string.Empty;

        public static PPPlugController Instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject _object = new GameObject("PPPlugController");
                    DontDestroyOnLoad(_object);
                    _instance = _object.AddComponent<PPPlugController>();
                }
                return _instance;
            }
        }

        void Update()
        {
            Action[] _list = _answers.ToArray();
            _answers.Clear();
            foreach (Action _answer in _list)
                _answer();
        }

        public void Init(PPEventHandler _handler)
        {
            _answers.Add(() => _handler._onSuccess("{\"response_code\":200,\"result\":0,\"value\":{}}"));
        }

        /// <summary>
        /// Signs in with the provider; a guest gets the member id kept in this machine's PlayerPrefs,
        /// made on the first sign-in.
        /// </summary>
        public void Login(string _provider, PPEventHandler _handler)
        {
            if (_provider != GuestProvider)
            {
                _answers.Add(() => _handler._onFail("{\"response_code\":600,\"result\":0,\"value\":{\"result_code\":\"30001\",\"result_msg\":\"" + _provider + " sign-in is not available on this device.\"}}"));
                return;
            }
            string _memberId = PlayerPrefs.GetString(MemberIdKey);
            if (string.IsNullOrEmpty(_memberId))
            {
                _memberId = (DateTime.UtcNow.Ticks % 1000000000L).ToString();
                PlayerPrefs.SetString(MemberIdKey, _memberId);
                PlayerPrefs.Save();
            }
            string _token = Guid.NewGuid().ToString("N");
            _answers.Add(() => _handler._onSuccess("{\"response_code\":200,\"result\":0,\"value\":{\"member\":{\"member_id\":" + _memberId + ",\"provider\":\"" + GuestProvider + "\"},\"access_token\":\"" + _token + "\"}}"));
        }

        /// <summary>Keeps an account that was about to be deleted; nothing is deleted here.</summary>
        public void CancelLeave(PPEventHandler _handler)
        {
            _answers.Add(() => _handler._onSuccess("{\"response_code\":200,\"result\":0,\"value\":{}}"));
        }

        /// <summary>1 while the device has a network, 0 without.</summary>
        public int CheckNetworkStatus()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? 1 : 0;
        }

        static string MemberReply(string _memberId, string _extra)
        {
            return "{\"response_code\":200,\"result\":0,\"value\":{" + _extra + "\"member\":{\"member_id\":" + _memberId + "},\"access_token\":\"" + Guid.NewGuid().ToString("N") + "\"}}";
        }

        static string LinkKey(string _provider)
        {
            return "PPLinked_" + _provider;
        }

        /// <summary>
        /// Links the signed-in member to the provider's account on this device. An account kept for
        /// another member answers "already linked" with that member's id, and stays pending for
        /// LoginByMemberChoice.
        /// </summary>
        public void Link(string _provider, PPEventHandler _handler)
        {
            string _owner = OtherOwner(_provider);
            if (_owner != null)
            {
                _answers.Add(() => _handler._onFail("{\"response_code\":400,\"result\":0,\"value\":{\"result_code\":\"" + AlreadyLinkedCode + "\",\"result_msg\":\"The account is already linked.\",\"member_id\":" + _owner + "}}"));
                return;
            }
            _answers.Add(() => _handler._onSuccess(MemberReply(PlayerPrefs.GetString(MemberIdKey), string.Empty)));
        }

        /// <summary>
        /// Connects the provider's account to the signed-in member. An account kept for another
        /// member is a conflict: the answer names that member and its user SRL for ConnectByChoice.
        /// </summary>
        public void Connect(string _provider, PPEventHandler _handler)
        {
            string _owner = OtherOwner(_provider);
            if (_owner != null)
            {
                _answers.Add(() => _handler._onSuccess(MemberReply(_owner, "\"conflict_yn\":\"Y\",\"connecter_user_srl\":\"" + _owner + "\",")));
                return;
            }
            _answers.Add(() => _handler._onSuccess(MemberReply(PlayerPrefs.GetString(MemberIdKey), "\"conflict_yn\":\"N\",")));
        }

        /// <summary>
        /// The other member that the provider's account is kept for, left pending for the choice; or
        /// null, the account now kept for the signed-in member.
        /// </summary>
        string OtherOwner(string _provider)
        {
            string _memberId = PlayerPrefs.GetString(MemberIdKey);
            string _owner = PlayerPrefs.GetString(LinkKey(_provider));
            if (!string.IsNullOrEmpty(_owner) && _owner != _memberId)
            {
                _pendingProvider = _provider;
                return _owner;
            }
            PlayerPrefs.SetString(LinkKey(_provider), _memberId);
            PlayerPrefs.Save();
            return null;
        }

        /// <summary>
        /// Settles a conflict by the user's choice: the member that the account is kept for becomes
        /// this device's member.
        /// </summary>
        public void ConnectByChoice(string _provider, string _connecterUserSRL, PPEventHandler _handler)
        {
            ChooseMember(_provider, _connecterUserSRL, _handler);
        }

        /// <summary>
        /// Settles the pending link: the signed-in member keeps the account, or the member that the
        /// account is kept for becomes this device's member.
        /// </summary>
        public void LoginByMemberChoice(bool _isCurrentMember, PPEventHandler _handler)
        {
            string _provider = _pendingProvider;
            if (string.IsNullOrEmpty(_provider))
            {
                _answers.Add(() => _handler._onFail("{\"response_code\":400,\"result\":0,\"value\":{\"result_code\":\"20012\",\"result_msg\":\"No account is waiting to be linked.\"}}"));
                return;
            }
            if (_isCurrentMember)
            {
                PlayerPrefs.SetString(LinkKey(_provider), PlayerPrefs.GetString(MemberIdKey));
            }
            ChooseMember(_provider, PlayerPrefs.GetString(LinkKey(_provider)), _handler);
        }

        void ChooseMember(string _provider, string _memberId, PPEventHandler _handler)
        {
            _pendingProvider = string.Empty;
            PlayerPrefs.SetString(MemberIdKey, _memberId);
            PlayerPrefs.Save();
            _answers.Add(() => _handler._onSuccess(MemberReply(_memberId, string.Empty)));
        }

        /// <summary>The pending link is dropped; nothing changes.</summary>
        public void CancelLink()
        {
            _pendingProvider = string.Empty;
        }

        public void RegisterPromotion()
        {
            Debug.Log("PPPlugController RegisterPromotion");
        }

        public void UnregisterPromotion()
        {
            Debug.Log("PPPlugController UnregisterPromotion");
        }

        /// <summary>
        /// Answers the purchases that were paid and not yet delivered: none, unless a test added one.
        /// </summary>
        public void RetryUnfinishedPurchase(PPEventHandler _handler)
        {
            string _list = string.Join(",", _unfinishedPurchases);
            _answers.Add(() => _handler._onSuccess("{\"response_code\":200,\"result\":0,\"value\":[" + _list + "]}"));
        }

        /// <summary>
        /// For tests only: a paid purchase that the store has not delivered yet.
        /// </summary>
        public void AddUnfinishedPurchase(string _productId, string _payId, string _purchaseToken, string _developerPayload)
        {
            _unfinishedPurchases.Add("{\"store_product_id\":\"" + _productId + "\",\"store_product_type\":\"IAP\",\"purchased_time\":" + DateTime.UtcNow.Ticks / 10000 + ",\"developer_payload\":\"" + _developerPayload + "\",\"pay_id\":\"" + _payId + "\",\"purchase_token\":\"" + _purchaseToken + "\"}");
        }

        /// <summary>
        /// Buys the store product: billing answers unpaid, so the purchase fails as a cancelled
        /// payment does.
        /// </summary>
        public void Purchase(string _productId, PPEventHandler _handler)
        {
            _answers.Add(() => _handler._onFail("{\"response_code\":400,\"result\":1,\"value\":{\"result_code\":\"20025\",\"result_msg\":\"unpaid\",\"error_params\":{\"store_product_id\":\"" + _productId + "\"}}}"));
        }
    }
}
