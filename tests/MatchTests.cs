/*
 * Runs whole rounds on the test scene and checks the match. It covers the countdown and the points
 * for holding the ball. It also covers the 60 for bringing the ball into an end field, the end
 * panels with the saved score and achievement, and a replay after a loss.
 */
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest {

    [Fact]
    public void RoundsRunFromCountdownToOneEnd () {
        StopAI();
        // With two rounds of two seconds, the countdown shows "1" on the first frame and "Go!"
        // about 2.1 seconds later. Round 2 shows two seconds after that, and five more seconds
        // reach the end.
        Scene.game.roundTimer = Scene.game.roundTimerMax = 2f;
        Scene.game.maxRound = 2;
        Engine.Frame(FRAME);
        Assert.Equal("1", Scene.game.textCountdown.text);
        Run(2.1f);
        Assert.Equal("Go!", Scene.game.textCountdown.text);
        Assert.True(Scene.game.startGame);
        Run(2f);
        Assert.Equal("Round 2", Scene.game.textCurrentRound.text);
        Assert.False(Scene.menu.winPanel.activeSelf || Scene.menu.losePanel.activeSelf);
        Run(5f);

        // 0:0 is a tie, and a tie counts as the player's win.
        Assert.True(Scene.menu.winPanel.activeSelf);
        Assert.False(Scene.menu.losePanel.activeSelf);
        Assert.Equal("0:0", Scene.game.textScoreEnd.text);
        Assert.Equal(1000, Multiplayer.Users.ScoreRealUser);
        Assert.Equal(1, AchievementsManager.GetProgress("Champion"));
        // One StartGame sound for each of the two rounds.
        Assert.Equal(2, Count("[sound] StartGame"));
    }

    [Fact]
    public void HeldBallScoresAboutAPointASecond () {
        StopAI();
        Run(2.5f);
        Grab(Scene.player);
        Run(3f);
        // Three seconds of holding give three points to the player's side.
        Assert.Equal("3:0", Scene.game.textScore.text);
    }

    [Fact]
    public void BallInAFieldEndsTheRoundWithSixty () {
        StopAI();
        Run(2.5f);
        Ball.transform.position = new Vector3(0f, 0f, 12f);
        Engine.Frame(FRAME);
        // A ball at z = 12 scores 60 for the player's side within one frame and moves the match on
        // to the next round.
        Assert.Equal("60:0", Scene.game.textScore.text);
        Assert.Equal("Round 2", Scene.game.textCurrentRound.text);
    }

    [Fact]
    public void TouchdownKeepsThePreviousTotalAndDropsPossession () {
        StopAI();
        Run(2.5f);
        Ball.transform.position = new Vector3(0f, 0f, -12f);
        Run(2.5f);
        Grab(Scene.player);
        Run(2f);
        Assert.Equal("2:60", Scene.game.textScore.text);
        Scene.player.transform.position = new Vector3(0f, 0f, 12f);
        Engine.Frame(FRAME);
        // Carrying the ball to z = 12 turns the player's held 2 into 60, not 62, while the AI's 60
        // from the ball at z = -12 stays.
        Assert.Equal("60:60", Scene.game.textScore.text);
    }

    [Fact]
    public void ReplayAfterALossReplaysTheLastRoundWithoutTheSixty () {
        StopAI();
        Scene.game.maxRound = 1;
        Run(2.5f);
        Ball.transform.position = new Vector3(0f, 0f, -12f);
        Run(1f);
        Assert.True(Scene.menu.losePanel.activeSelf);
        Assert.Equal(0, Multiplayer.Users.ScoreRealUser);

        Scene.menu.Replay();
        Assert.False(Scene.menu.losePanel.activeSelf);
        Assert.Equal("Round 1", Scene.game.textCurrentRound.text);
        // The AI's 60 from the lost round is cleared, and round 1 starts over with its countdown
        // before play resumes.
        Assert.Equal(0f, Scene.game.pointsTeamAI);
        Run(2.5f);
        Assert.True(Scene.game.startGame);
    }
}
