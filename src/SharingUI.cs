using Facebook.Unity;
using Twitter;
using UnityEngine;
using UnityEngine.UI;

public class SharingUI : BaseWindow {

    public static SharingUI Instance;

    public Text textShare;

    private string title, description, link, tweet;
    private FacebookDelegate<IShareResult> facebookCallback;
    private PostTweetCallback twitterCallback;

    // Hidden until shown; Awake still runs, since the window is active in the scene at the start.
    private void Awake () {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show (string _title, string _description, string _link, string _tweet,
        FacebookDelegate<IShareResult> _facebookCallback, PostTweetCallback _twitterCallback) {
        title = _title;
        description = _description;
        link = _link;
        tweet = _tweet;
        facebookCallback = _facebookCallback;
        twitterCallback = _twitterCallback;
        textShare.text = _title + "\n" + _tweet;

        gameObject.SetActive(true);
        Show();
    }

    public void FacebookButton () {
        FB.ShareLink(title, description, link, facebookCallback);
    }

    public void TwitterButton () {
        API.PostTweet(tweet, twitterCallback);
    }
}
