using UnityEngine;
using UnityEngine.UI;

public class AchievementsUI : BaseWindow {

    public static AchievementsUI Instance;

    public Text textProfile;
    public string[] achievements;

    // Hidden until shown; Awake still runs, since the window is active in the scene at the start.
    private void Awake () {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void ShowProfileWindow () {
        string _text = AppInfo.Instance.PlayerName;
        foreach (string _id in achievements) {
            _text += "\n" + _id + ": " + AchievementsManager.GetProgress(_id);
        }
        textProfile.text = _text;

        gameObject.SetActive(true);
        Show();
    }
}
