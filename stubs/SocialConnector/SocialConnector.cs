// Stand-in for the SocialConnector plugin (the OS share sheet). Nothing is posted: Share logs
// the text, URL and image path it was given.
namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            UnityEngine.Debug.Log("[SocialConnector] Share text=\"" + text + "\" url=\"" + url + "\" image=\"" + textureUrl + "\"");
        }
    }
}
