// Stand-in for the platform SDK (sign-in, account linking, billing, promotions): it signs nobody in
// to an outside service. Init succeeds; sign-in succeeds for a guest, with a guest account kept on
// this machine, and is refused for the other platforms, whose services are not here. Answers come
// back on the next frame, as the SDK's callbacks do, in the SDK's JSON message shape.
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

        private static PPPlugController _instance;
        private readonly List<Action> _answers = new List<Action>();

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
            string _memberId = PlayerPrefs.GetString("PPGuestMemberId");
            if (string.IsNullOrEmpty(_memberId))
            {
                _memberId = (DateTime.UtcNow.Ticks % 1000000000L).ToString();
                PlayerPrefs.SetString("PPGuestMemberId", _memberId);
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
    }
}
