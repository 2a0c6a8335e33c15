/*
 * Provides the shared setup for scene tests. The constructor resets the engine, the panel
 * singleton and the real user's score, sends console output into a buffer, then builds the scene.
 * Helpers step frames, disable AI and tap characters' buttons. Count reads the buffered output
 * back, and tests run one at a time since this state is static.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the example's scene anew: the stand-in's static state and the singletons are reset.
/// </summary>
public abstract class SceneTest {

    protected const float FRAME = 1f / 60f;
    protected readonly StringWriter console = new StringWriter();

    protected SceneTest () {
        Engine.Reset();
        MultiplayerPanel.Instance = null;
        Multiplayer.Users.ScoreRealUser = 0;
        // Redirected before Scene.Build, so output during building is counted too.
        System.Console.SetOut(console);
        Scene.Build();
    }

    protected static BallStat Ball {
        get { return Object.FindObjectOfType<BallStat>(); }
    }

    protected static void Run (float _seconds) {
        // Fixed steps of FRAME while t < _seconds, so Run(0.3f) is about 18 frames.
        for (float t = 0f; t < _seconds; t += FRAME) Engine.Frame(FRAME);
    }

    protected static void StopAI () {
        foreach (ControlAI ai in Object.FindObjectsOfType<ControlAI>()) ai.enabled = false;
    }

    // Puts the character just behind the ball, facing it, and taps its button.
    protected static void Grab (GameObject _character) {
        Vector3 ball = Ball.transform.position;
        _character.transform.position = new Vector3(ball.x, 0f, ball.z - 0.5f);
        _character.transform.rotation = Quaternion.identity;
        Tap(_character);
    }

    protected static void Tap (GameObject _character) {
        // Held for exactly one frame, then released and left 0.3 s to play out.
        _character.GetComponent<GrappleThrow>().PressButton(true);
        Engine.Frame(FRAME);
        _character.GetComponent<GrappleThrow>().PressButton(false);
        Run(0.3f);
    }

    protected int Count (string _text) {
        // The text is escaped to match literally; counts span all output since construction.
        return Regex.Matches(console.ToString(), Regex.Escape(_text)).Count;
    }
}
