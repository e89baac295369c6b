// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through HttpClient, finished in the
// background while the frames run.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] _data;

        public byte[] data
        {
            get { return _data; }
        }

        public string text
        {
            get { return _data == null ? null : System.Text.Encoding.UTF8.GetString(_data); }
        }

        /// <summary>Called with the body once the request has succeeded.</summary>
        internal virtual void Complete(byte[] _body)
        {
            _data = _body;
        }

        /// <summary>Answers without the network when it can, as the bundle cache does.</summary>
        internal virtual bool CompleteLocally()
        {
            return false;
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest _request;

        public override bool isDone
        {
            get { return _request.isDone; }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";

        private readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>();
        private Dictionary<string, string> _responseHeaders;
        private byte[] _uploadData;
        private string _uploadContentType;
        private volatile bool _isDone;
        private readonly System.Threading.CancellationTokenSource _cancel = new System.Threading.CancellationTokenSource();

        public string url;
        public string method;
        public int redirectLimit = 32;
        public int timeout;
        public DownloadHandler downloadHandler;

        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public bool isDone
        {
            get { return _isDone; }
        }

        public UnityWebRequest(string _url, string _method)
        {
            url = _url;
            method = _method;
        }

        public static UnityWebRequest Head(string _uri)
        {
            return new UnityWebRequest(_uri, kHttpVerbHEAD);
        }

        public static UnityWebRequest Get(string _uri)
        {
            UnityWebRequest _request = new UnityWebRequest(_uri, kHttpVerbGET);
            _request.downloadHandler = new DownloadHandler();
            return _request;
        }

        public static UnityWebRequest Post(string _uri, string _postData)
        {
            UnityWebRequest _request = new UnityWebRequest(_uri, kHttpVerbPOST);
            _request._uploadData = System.Text.Encoding.UTF8.GetBytes(_postData);
            _request._uploadContentType = "application/x-www-form-urlencoded";
            _request.downloadHandler = new DownloadHandler();
            return _request;
        }

        public void SetRequestHeader(string _name, string _value)
        {
            _requestHeaders[_name] = _value;
        }

        public string GetResponseHeader(string _name)
        {
            string _value;
            return _responseHeaders != null && _responseHeaders.TryGetValue(_name, out _value) ? _value : null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation _operation = new UnityWebRequestAsyncOperation();
            _operation._request = this;
            if (downloadHandler != null && downloadHandler.CompleteLocally())
            {
                responseCode = 200;
                _isDone = true;
            }
            else
            {
                Task.Run(Send);
            }
            return _operation;
        }

        async Task Send()
        {
            try
            {
                HttpClientHandler _handler = new HttpClientHandler();
                _handler.AllowAutoRedirect = redirectLimit > 0;
                if (redirectLimit > 0)
                    _handler.MaxAutomaticRedirections = redirectLimit;
                using (HttpClient _client = new HttpClient(_handler))
                {
                    if (timeout > 0)
                        _client.Timeout = TimeSpan.FromSeconds(timeout);
                    HttpRequestMessage _message = new HttpRequestMessage(new HttpMethod(method), url);
                    if (_uploadData != null)
                    {
                        _message.Content = new ByteArrayContent(_uploadData);
                        _message.Content.Headers.TryAddWithoutValidation("Content-Type", _uploadContentType);
                    }
                    foreach (KeyValuePair<string, string> _pair in _requestHeaders)
                    {
                        if (!_message.Headers.TryAddWithoutValidation(_pair.Key, _pair.Value) && _message.Content != null)
                        {
                            _message.Content.Headers.Remove(_pair.Key);
                            _message.Content.Headers.TryAddWithoutValidation(_pair.Key, _pair.Value);
                        }
                    }
                    using (HttpResponseMessage _response = await _client.SendAsync(_message, _cancel.Token))
                    {
                        Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (KeyValuePair<string, IEnumerable<string>> _header in _response.Headers)
                            _headers[_header.Key] = string.Join(", ", _header.Value);
                        foreach (KeyValuePair<string, IEnumerable<string>> _header in _response.Content.Headers)
                            _headers[_header.Key] = string.Join(", ", _header.Value);
                        _responseHeaders = _headers;
                        byte[] _body = await _response.Content.ReadAsByteArrayAsync(_cancel.Token);
                        responseCode = (long)_response.StatusCode;
                        if (responseCode >= 400)
                        {
                            isHttpError = true;
                            error = "HTTP/1.1 " + responseCode + " " + _response.ReasonPhrase;
                        }
                        else if (downloadHandler != null)
                        {
                            downloadHandler.Complete(_body);
                        }
                    }
                }
            }
            catch (Exception _exception)
            {
                isNetworkError = true;
                error = _exception is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            _isDone = true;
        }

        /// <summary>Aborts a request still under way.</summary>
        public void Dispose()
        {
            _cancel.Cancel();
        }
    }
}
