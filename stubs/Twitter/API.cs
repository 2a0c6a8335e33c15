// Stand-in for the Twitter SDK. Sign-in is not rebuilt and nobody is signed in here, so a tweet is
// answered at once as not posted.
namespace Twitter {

    public delegate void PostTweetCallback (bool _success);

    public static class API {
        public static void PostTweet (string _text, PostTweetCallback _callback) {
            _callback(false);
        }
    }
}
