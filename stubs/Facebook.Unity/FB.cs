// Stands in for the Facebook SDK's sign-in state, which FbService sets.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get; internal set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
    }
}
