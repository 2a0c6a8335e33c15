// The start: builds the scene, plays the user through a match, then opens the panel's windows.
using System;
using UnityEngine;

public static class Example {

    private const float FRAME = 1f / 60f;

    private static void Main () {
        Scene.Build();
        // Chosen in the menu before the match.
        Scene.player.GetComponent<ColorChange>().NextItem();

        Engine.Frame(FRAME);
        foreach (CharUI charUI in UnityEngine.Object.FindObjectsOfType<CharUI>()) {
            Console.WriteLine("name over " + charUI.transform.parent.gameObject.name + ": " + charUI.charName.text);
        }
        PlayMatch();

        MultiplayerPanel.ShowLeaderboard();
        Engine.Frame(FRAME);
        MultiplayerPanel.Instance.Sharing();
        Console.WriteLine("sharing window: " + Scene.sharing.textShare.text.Replace("\n", " | "));
        Scene.sharing.FacebookButton();
        Scene.sharing.TwitterButton();
        MultiplayerPanel.Instance.AchievementsButton();
        Console.WriteLine("achievements window: " + Scene.achievements.textProfile.text.Replace("\n", " | "));
        Input.PressKey(KeyCode.Escape);
        Engine.Frame(FRAME);
        Engine.Frame(FRAME);
        Console.WriteLine("panel " + (MultiplayerPanel.Instance == null ? "closed" : "still open"));
    }

    // The user walks to the ball, taps to grab it, carries it towards the opponents' field and taps
    // again to throw it.
    private static void PlayMatch () {
        GameController game = Scene.game;
        GameObject player = Scene.player;
        GrappleThrow grapple = player.GetComponent<GrappleThrow>();
        CharStat[] characters = UnityEngine.Object.FindObjectsOfType<CharStat>();
        bool[] knockedOut = new bool[characters.Length];
        string round = "", score = "", scoreEnd = "";
        GameObject holder = null;
        float tapTimer = 0f;
        for (int frame = 1; frame < 20000 && !Scene.menu.winPanel.activeSelf && !Scene.menu.losePanel.activeSelf; frame++) {
            BallStat ball = UnityEngine.Object.FindObjectOfType<BallStat>();
            Vector3 way = (grapple.ballInArm ? new Vector3(0f, 0f, 12f) : ball.transform.position) - player.transform.position;
            way.y = 0f;
            Input.SetAxis("Horizontal", way.normalized.x);
            Input.SetAxis("Vertical", way.normalized.z);

            bool inReach = (ball.transform.position - player.transform.position).magnitude < 1.3f;
            bool inRange = player.transform.position.z > 5f;
            tapTimer -= FRAME;
            if (tapTimer > 0.4f) grapple.PressButton(false);
            else if (tapTimer <= 0f && game.startGame && (grapple.ballInArm ? inRange : inReach && !ball.grappled)) {
                grapple.PressButton(true);
                tapTimer = 0.5f;
            }

            Engine.Frame(FRAME);

            Report("round", game.textCurrentRound.text, ref round);
            Report("score", game.textScore.text, ref score);
            Report("end score", game.textScoreEnd.text, ref scoreEnd);
            if (ball.grappler != holder) {
                Console.WriteLine(ball.grappler != null ? "ball grabbed by " + ball.grappler.name : "ball released by " + holder.name);
                holder = ball.grappler;
            }
            for (int i = 0; i < characters.Length; i++) {
                if (knockedOut[i] == characters[i].staminaCurrent <= 0f) continue;
                knockedOut[i] = !knockedOut[i];
                Console.WriteLine(characters[i].gameObject.name + (knockedOut[i] ? " is knocked out" : " stands again"));
            }
        }
        Console.WriteLine(Scene.menu.winPanel.activeSelf ? "win panel shown" : Scene.menu.losePanel.activeSelf ? "lose panel shown" : "no end panel");
    }

    private static void Report (string _what, string _text, ref string _last) {
        if (_text == _last) return;
        Console.WriteLine(_what + ": " + _text);
        _last = _text;
    }
}
