using System;
using UnityEngine;

public class GameMenu : MonoBehaviour {

    public static GameMenu Instance;

    public event Action OnReplaySuccess;
    public GameObject winPanel, losePanel;

    private void Awake () {
        Instance = this;
    }

    public void OnEnd (bool _win, int _level, int _score, int _stars) {
        if (_win) winPanel.SetActive(true);
        else losePanel.SetActive(true);

        Multiplayer.Users.ScoreRealUser += _score;
    }

    // The lose panel's button.
    public void Replay () {
        losePanel.SetActive(false);
        if (OnReplaySuccess != null) OnReplaySuccess();
    }
}
