/*
 * Runs a match of rounds between the player's team and the AI team. Each frame Update runs a
 * countdown, then shows "Go!" and enables play for the player controller and every AI, then ticks
 * the round timer. ScoreControl adds time to the running scores. EndRound, from the timer or a
 * touchdown, fixes the totals and then either starts the next round or reports the result to
 * GameMenu. A replay success event calls RestoreGame, which rolls back one round and replays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public bool startGame;
    public AudioClip startGameSound;
    public Text textCountdown, textCurrentRound, textTimer, textScore, textScoreEnd;
    /// <summary>
    /// Seconds left before play starts; NewRound resets it from countdownMax, so the first round
    /// uses the serialized countdown value.
    /// </summary>
    public float countdown, countdownMax;
    public int currentRound, maxRound;
    public float roundTimer, roundTimerMax;
    /// <summary>
    /// The plain fields are running scores during a round; the All fields are totals fixed at each
    /// round end.
    /// </summary>
    public float pointsTeamPlayer, pointsTeamPlayerAll;
    public float pointsTeamAI, pointsTeamAIAll;

    private BallStat linkBallStat;
    private CharController linkCharControl;
    private ControlAI[] linkControlAI;
    private CharStat[] linkCharStat;
    /// <summary>
    /// How long "Go!" has been shown; zero marks its first frame.
    /// </summary>
    private float miniTimer;

    private void Awake () {
        linkBallStat = FindObjectOfType<BallStat>();
        linkCharControl = FindObjectOfType<CharController>();
        linkControlAI = FindObjectsOfType<ControlAI>();
        linkCharStat = FindObjectsOfType<CharStat>();
    }

    private void Start () {
        linkBallStat = FindObjectOfType<BallStat>();

        // Removed again in OnDestroy.
        GameMenu.Instance.OnReplaySuccess += RestoreGame;

        foreach (var _charStat in linkCharStat) {
            _charStat.StartPosition();
        }
        currentRound = 1;
        textCurrentRound.text = XLocalization.Get("Round") + " " + currentRound;
        textScore.text = "0:0";
    }

    private void Update () {
        // While the countdown is positive only the countdown runs; afterwards GoGame runs each
        // frame until the countdown text is hidden.
        if (countdown > 0f) {
            GameStarter();
        } else {
            if (textCountdown.gameObject.activeSelf) {
                GoGame();
            }
            // Runs every frame after the countdown, but the timer only moves while startGame is
            // true.
            TimerControl();
        }
    }

    private void NewRound() {
        linkBallStat.StartPosition();

        foreach (var _charStat in linkCharStat) {
            _charStat.StartPosition();
            _charStat.GetComponent<GrappleThrow>().StartReset();
        }

        // Resetting countdown sends Update back through GameStarter, which shows the countdown
        // text again, so GoGame restarts play later.
        countdown = countdownMax;
        roundTimer = roundTimerMax;
        miniTimer = 0f;
        textTimer.text = "" + (int)roundTimer;
        textCurrentRound.text = XLocalization.Get("Round") + " " + currentRound;
    }

    public void EndRound(bool _playerTeam, bool _timer) {
        startGame = false;
        linkCharControl.startGame = false;

        foreach (var _AI in linkControlAI) {
            _AI.startGame = false;
            // Stops the navigation agent of each AI.
            _AI.navAgent.Stop();
        }

        // Timer end keeps both running scores. A touchdown adds 60 to the scoring team's previous
        // total and takes the other team's running score. E.g. totals 20:15, running 25:18: a
        // player touchdown gives 80:18, and timer end gives 25:18.
        if (_timer) {
            pointsTeamPlayerAll = pointsTeamPlayer;
            pointsTeamAIAll = pointsTeamAI;
        } else if (_playerTeam) {
            pointsTeamPlayerAll += 60f;
            pointsTeamAIAll = pointsTeamAI;
        } else {
            pointsTeamPlayerAll = pointsTeamPlayer;
            pointsTeamAIAll += 60f;
        }

        UpdateUI(pointsTeamPlayerAll, pointsTeamAIAll);

        currentRound++;
        // More rounds remain, so the running scores restart from the totals.
        if (currentRound <= maxRound) {
            pointsTeamPlayer = pointsTeamPlayerAll;
            pointsTeamAI = pointsTeamAIAll;
            NewRound();
        }
        else {

            // A tie counts as the player's win.
            if (pointsTeamPlayerAll >= pointsTeamAIAll) {
                GameMenu.Instance.OnEnd(true, 0, 1000, -1);
                AchievementsManager.AddProgress("Junior", 1);
                AchievementsManager.AddProgress("Professional", 1);
                AchievementsManager.AddProgress("FootballStar", 1);
                AchievementsManager.AddProgress("Champion", 1);
            }
            else {
                GameMenu.Instance.OnEnd(false, 0, 0, -1);
            }

            textScoreEnd.text = "" + (int)pointsTeamPlayerAll + ":" + (int)pointsTeamAIAll;
        }
    }

    private void TimerControl() {
        if (startGame) {
            textTimer.text = "" + (int)roundTimer;
            // Reaching zero or below ends the round as a timeout; the team argument is not used
            // when _timer is true.
            if (roundTimer > 0f) {
                roundTimer -= Time.deltaTime;
            }
            else {
                EndRound(false, true);
            }
        }
    }

    /// <summary>
    /// Each call adds this frame's deltaTime, so a call every frame for 3 seconds adds about 3
    /// points.
    /// </summary>
    public void ScoreControl (bool _playerTeam) {
        if (startGame) {
            if (_playerTeam) pointsTeamPlayer += Time.deltaTime;
            else pointsTeamAI += Time.deltaTime;

            UpdateUI(pointsTeamPlayer, pointsTeamAI);
        }
    }

    private void GoGame() {
        linkCharControl.startGame = true;
        startGame = true;
        // Plays only on the first "Go!" frame, while miniTimer is still 0.
        if (startGameSound != null && miniTimer == 0f) SoundPlayer.Instance.Play(startGameSound);
        foreach (var _AI in linkControlAI) {
            _AI.startGame = true;
        }
        textCountdown.text = XLocalization.Get("Go") + "!";
        // After about 1.5 seconds the text is hidden, which stops Update from calling GoGame.
        if (miniTimer < 1.5f) miniTimer += Time.deltaTime;
        else textCountdown.gameObject.SetActive(false);
    }

    private void GameStarter() {
        textCountdown.gameObject.SetActive(true);
        if (countdown > 0f) {
            countdown -= Time.deltaTime;
            // The cast truncates, e.g. 2.7 shows 2, so the last second shows 0.
            textCountdown.text = "" + (int)countdown;
        }
    }

    private void UpdateUI(float _pointPlayer, float _pointAI) {
        textScore.text = "" + (int)_pointPlayer + ":" + (int)_pointAI;
    }

    public void RestoreGame() {
        // Rolls back EndRound's increment and takes 60 from the AI total, then replays that round
        // number with running scores set from the totals.
        currentRound--;
        pointsTeamAIAll -= 60f;
        pointsTeamPlayer = pointsTeamPlayerAll;
        pointsTeamAI = pointsTeamAIAll;
        NewRound();
    }

    private void OnDestroy() {
        GameMenu.Instance.OnReplaySuccess -= RestoreGame;
    }
}
