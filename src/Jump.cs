/*
 * Lets a 2D body jump only while grounded and push itself downward while airborne. Two flags hold
 * the grounded state. Start seeds them from whether the body touches any layer, collision-stay
 * sets them on a non-player contact at or below the object's position, and collision-exit clears
 * them. Action() jumps with full force, and Action(float) dives for negative values only.
 */
using UnityEngine;


[RequireComponent(typeof(Rigidbody2D))]
public class Jump : InputAction, IInputAction
{
    protected Rigidbody2D _rigidbody;

    [SerializeField] private bool falling;
    private float gravity;
    [SerializeField] private float jumpForce = 10;
    [SerializeField] private bool jumpReady = true;


    // Start is called before the first frame update
    void Start()
    {
        // getting rigidbody
        _rigidbody = gameObject.GetComponent<Rigidbody2D>();

        // Seeds the flags so a body starting on the ground can jump before any collision callback
        // fires.
        SetJumpState();

        gravity = _rigidbody.gravityScale * Physics.gravity.y;
    }

    private void SetJumpState()
    {
        if(_rigidbody.IsTouchingLayers())
        {
            falling = false;
            jumpReady = true;
        }
        else
        {
            falling = true;
            jumpReady = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// on collision stay 2d.
    /// ignores collisions with players.
    /// checks the contact points for one at or below the jumper and treats it as a landing.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (!IsPlayerCollision(collision))
        {
            // check contact points
            bool hasLanded = false;
            for (int i = 0; i < collision.contacts.Length; i++)
            {
                print("collision point y: " + collision.contacts[i].point.y + " | jumper point y: " +
                gameObject.transform.position.y);

                // Contacts above the pivot, such as a ceiling, do not count as a landing; contact
                // y 1.0 with object y 1.5 lands.
                if (collision.contacts[i].point.y <= gameObject.transform.position.y)
                {
                    hasLanded = true;
                    break;
                }
            }

            if (hasLanded)
            {
                print("should be a landing");
                falling = false;
                jumpReady = true;
            }
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving any non-player collider sets falling even if another contact remains; a later
        // stay callback with a low contact restores readiness.
        if (!IsPlayerCollision(collision))
        {
            falling = true;
            jumpReady = false;
            print("leaving platform. falling state");
        }
    }

    private bool IsPlayerCollision(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Player>() != null)
        {
            return true;
        }
        return false;
    }

    public override void Action()
    {
        JumpAction(1);
    }

    public override void Action(float value)
    {
        JumpDiving(value);
    }

    public void JumpDiving(float value)
    {
        if (value < 0)
        {
            // Scaled by frame time, so held input adds speed gradually: value -1, force 10 and
            // deltaTime 0.02 add -0.2.
            _rigidbody.velocity += new Vector2(0, value * jumpForce) * Time.deltaTime;
            print("trying to dive");
        }
    }

    public void JumpAction(float value)
    {
        if (jumpReady && !falling)
        {
            // Replaces vertical velocity but keeps horizontal, so Action() sets upward speed to
            // jumpForce.
            _rigidbody.velocity = new Vector2(_rigidbody.velocity.x, value * jumpForce);
            print("trying to jump");
        }
    }
}
