// Stand-in for BestHTTP's HTTPMethods.
namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post,
    }
}
