/*
 * Drives the shared test scene through timed frames and checks what the characters do. It covers
 * movement by the input axes and taking and throwing the ball. It also covers punches that drain
 * stamina, knock the holder down and lose the ball, and the AI going for a loose ball and fighting
 * for it.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest {

    [Fact]
    public void PlayerWalksByTheAxesOnlyWhileTheGameIsOn () {
        StopAI();
        Input.SetAxis("Vertical", 1f);
        Run(1f);
        // With the axis held, the player is still at its start of z = -6 after one second. The
        // next two seconds move it forward by two to four units and leave x at zero.
        Assert.Equal(-6f, Scene.player.transform.position.z);
        Run(2f);
        Assert.InRange(Scene.player.transform.position.z, -4f, -2f);
        Assert.Equal(0f, Scene.player.transform.position.x);
    }

    [Fact]
    public void TapGrabsAndSecondTapThrowsAlongThrowPoint () {
        GrappleThrow grapple = Scene.player.GetComponent<GrappleThrow>();
        Run(1f);
        // A second ball at the same spot: only one may be taken, or the other stays in the arm.
        BallStat extra = Object.Instantiate(Ball);
        Grab(Scene.player);
        Assert.True(grapple.ballInArm);
        Assert.Same(Scene.player, Ball.grappler);
        Assert.True(grapple.buttonThrow.activeSelf);

        Tap(Scene.player);
        Rigidbody ball = Ball.GetComponent<Rigidbody>();
        Assert.False(grapple.ballInArm);
        Assert.Null(Ball.transform.parent);
        Assert.Null(extra.transform.parent);
        // The third argument rounds both sides to one decimal place, so the throw must leave the
        // ball moving about 10 a second along +z with no sideways speed.
        Assert.Equal(10f, ball.velocity.z, 1);
        Assert.Equal(0f, ball.velocity.x, 1);
        Assert.False(grapple.buttonThrow.activeSelf);
    }

    [Fact]
    public void PunchesKnockOutDropTheBallAndTheCharacterStandsAgain () {
        StopAI();
        CharStat player = Scene.player.GetComponent<CharStat>();
        Run(1f);
        Grab(Scene.player);
        // OpponentA stands 0.8 ahead of the player along z and faces -z, toward the player, so its
        // punches can land.
        Scene.opponentA.transform.position = Scene.player.transform.position + new Vector3(0f, 0f, 0.8f);
        Scene.opponentA.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f));
        Scene.opponentA.GetComponent<Punching>().AnimPunching(true);
        Run(0.55f);
        // From 100, 0.55 seconds of punching leave 65 stamina, and the bar shows the same share:
        // 65 of 100 gives a fill of 0.65.
        Assert.Equal(65f, player.staminaCurrent);
        Assert.Equal(0.65f, player.GetComponentInChildren<CharUI>().barHP.fillAmount, 3);

        Run(1f);
        Scene.opponentA.GetComponent<Punching>().AnimPunching(false);
        Run(0.5f);
        Assert.False(player.anim.enabled);
        Assert.Null(Ball.grappler);

        // The knocked-out player must not take the ball back from its new holder.
        Grab(Scene.teammate);
        Run(1f);
        Assert.Same(Scene.teammate, Ball.grappler);

        Run(2f);
        Assert.Equal(100f, player.staminaCurrent);
        Assert.True(player.anim.enabled);
    }

    [Fact]
    public void AIGrabsAFreeBallAndFightsForIt () {
        Run(1f);
        Scene.opponentA.transform.position = new Vector3(0f, 0f, 1.5f);
        Run(3f);
        Assert.Same(Scene.opponentA, Ball.grappler);

        Vector3 holder = Scene.opponentA.transform.position, mate = Scene.opponentB.transform.position;
        Run(1.5f);
        // Within 1.5 seconds, both opponents must have moved more than two units toward -z and at
        // least one Punch sound line must have been written.
        Assert.True(Scene.opponentA.transform.position.z < holder.z - 2f);
        Assert.True(Scene.opponentB.transform.position.z < mate.z - 2f);
        Assert.True(Count("[sound] Punch") > 0);
        Assert.True(Scene.opponentA.GetComponent<CharStat>().staminaCurrent < 100f);
    }
}
