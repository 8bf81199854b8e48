/*
 * Checks the player's actions against fixed velocities in a fresh scene: 5 for Move, 5 and 3 for
 * Dash, 10 for a jump from the ground, and -5 for a dive. Contacts are set with Touch and Separate
 * and delivered by Engine.Frame before each jump.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    private PlayerController player => scene.player1;
    private Rigidbody2D body => player.gameObject.GetComponent<Rigidbody2D>();
    /// <summary>
    /// A tuple, so one Assert.Equal checks both axes.
    /// </summary>
    private (float, float) velocity => (body.velocity.x, body.velocity.y);

    [Fact]
    public void MoveSetsHorizontalVelocity()
    {
        body.velocity = new Vector2(0, 2);
        player.Move(-1);
        Assert.Equal((-5f, 2f), velocity);
    }

    [Fact]
    public void MoveKeepsAFasterSpeedAndObeysTheMovementLock()
    {
        body.velocity = new Vector2(8, 0);
        player.Move(-1);
        Assert.Equal(8, body.velocity.x);

        Movement movement = player.gameObject.GetComponent<Movement>();
        body.velocity = new Vector2(0, 0);
        movement.DisableMovement();
        player.Move(1);
        Assert.Equal(0, body.velocity.x);
        movement.EnableMovement();
        player.Move(1);
        Assert.Equal(5, body.velocity.x);
    }

    [Fact]
    public void DashSetsEachAxisOnlyWithinItsOwnLimit()
    {
        player.Dash(new Vector2(1, -1));
        // Each axis has its own limit: 5 sideways and 3 vertically here.
        Assert.Equal((5f, -3f), velocity);
        body.velocity = new Vector2(1, 10);
        player.Dash(new Vector2(-1, -1));
        // The y of 10 is already past its limit, so only x changes.
        Assert.Equal((-5f, 10f), velocity);
    }

    [Fact]
    public void JumpFromTheGroundSetsVerticalVelocity()
    {
        body.velocity = new Vector2(2, -1);
        player.Jump();
        Assert.Equal((2f, 10f), velocity);
    }

    [Fact]
    public void AfterLeavingTheGroundOnlyALandingAtOrBelowThePlayerAllowsAJump()
    {
        // Separate queues the exit, and the frame sends OnCollisionExit2D before the jump.
        body.Separate(scene.ground);
        Engine.Frame();
        player.Jump();
        Assert.Equal(0, body.velocity.y);

        body.Touch(scene.player2.gameObject, new Vector2(-2, 0));
        // Both contacts arrive in one frame, and the ground at y 1 is above the player's 0.5. The
        // test expects no jump.
        body.Touch(scene.ground, new Vector2(-2, 1));
        Engine.Frame();
        player.Jump();
        Assert.Equal(0, body.velocity.y);

        // A contact at y 0.5, the player's own height, is expected to count as a landing.
        body.Touch(scene.ground, new Vector2(-2, 0.5f));
        body.Separate(scene.player2.gameObject);
        Engine.Frame();
        player.Jump();
        Assert.Equal(10, body.velocity.y);
    }

    [Fact]
    public void ABodyThatStartsInTheAirCannotJump()
    {
        // This object is never touched, so its body has no contacts from the start.
        GameObject falling = new GameObject("falling");
        Rigidbody2D fallingBody = falling.AddComponent<Rigidbody2D>();
        Jump jump = falling.AddComponent<Jump>();
        Engine.Frame();
        jump.Action();
        Assert.Equal(0, fallingBody.velocity.y);
    }

    [Fact]
    public void DiveChangesOnlyVerticalVelocity()
    {
        Engine.Frame(0.5f);
        body.velocity = new Vector2(3, 0);
        player.JumpDive(-1);
        Assert.Equal((3f, -5f), velocity);
        player.JumpDive(0);
        Assert.Equal((3f, -5f), velocity);
    }

    [Fact]
    public void DisabledControlsIgnoreEveryActionUntilEnabled()
    {
        player.DisableControls();
        player.Jump();
        player.JumpDive(-1);
        player.Move(1);
        player.Dash(new Vector2(1, 1));
        // A new scene's body starts at rest, so (0, 0) means nothing was applied.
        Assert.Equal((0f, 0f), velocity);

        player.EnableControls();
        player.Move(1);
        Assert.Equal(5, body.velocity.x);
    }

    [Fact]
    public void ControlPlayerIsThePlayersNumber()
    {
        Assert.Equal((1, 2), (scene.player1.ControlPlayer, scene.player2.ControlPlayer));
    }

    [Fact]
    public void ShowOnStartupActivatesItsTarget()
    {
        Assert.True(scene.hidden.activeSelf);
        new GameObject("no target").AddComponent<ShowOnStartup>();
        // Passes only if Start with no target throws nothing, since Send doesn't wrap exceptions.
        Engine.Frame();
    }
}
