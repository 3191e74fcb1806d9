// Stand-in for BestHTTP's HTTPRequestStates (where a request is; the game also reports it as an error code).
namespace BestHTTP
{
    public enum HTTPRequestStates
    {
        Initial,
        Processing,
        Finished,
        Error,
        ConnectionTimedOut,
        TimedOut,
    }
}
