// Stand-in for BestHTTP's HTTPRequest: sends through System.Net.Http on a worker thread and runs the
// callback on the engine's main loop (EngineLoop.Post). When GAME_SERVER_URL is set, the request goes
// to that address with its own path and query.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPRequest
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();

        public Uri Uri { get; private set; }
        private readonly HTTPMethods _method;
        public OnRequestFinishedDelegate Callback { get; set; }
        public HTTPRequestStates State { get; private set; }
        public byte[] RawData { get; set; }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            _method = methodType;
            Callback = callback;
        }

        public void SetHeader(string name, string value)
        {
            _headers[name] = value;
        }

        public void SetFields(WWWForm form)
        {
            RawData = form.data;
            foreach (var h in form.headers) _headers[h.Key] = h.Value;
        }

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Processing;
            // Unlike BestHTTP, which sends to the request's Uri, this stub sends to Target(Uri).
            // The public Uri property therefore keeps the caller's address even when the message
            // goes to a redirected host.
            var message = new HttpRequestMessage(_method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Target(Uri));
            if (RawData != null) message.Content = new ByteArrayContent(RawData);
            foreach (var h in _headers)
            {
                if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
                {
                    if (message.Content == null) message.Content = new ByteArrayContent(new byte[0]);
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            }
            EngineLoop.BeginExternal();
            Task.Run(async () =>
            {
                HTTPRequestStates state;
                HTTPResponse response = null;
                try
                {
                    using (var answer = await Client.SendAsync(message))
                        response = new HTTPResponse((int)answer.StatusCode, await answer.Content.ReadAsByteArrayAsync());
                    state = HTTPRequestStates.Finished;
                }
                catch (TaskCanceledException)
                {
                    state = HTTPRequestStates.TimedOut;
                }
                catch (Exception)
                {
                    state = HTTPRequestStates.Error;
                }
                EngineLoop.Post(() => Finish(state, response));
                EngineLoop.EndExternal();
            });
            return this;
        }

        private void Finish(HTTPRequestStates state, HTTPResponse response)
        {
            State = state;
            if (Callback != null) Callback(this, response);
        }

        // GAME_SERVER_URL takes the request, keeping its path and query (the same rule as WWW's).
        private static Uri Target(Uri uri)
        {
            return new Uri(WWW.Redirect(uri.AbsoluteUri));
        }
    }
}
