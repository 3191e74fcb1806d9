// Stand-in for BestHTTP's OnRequestFinishedDelegate: response is null when no answer came.
namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
}
