using UnityEngine;

/// <summary>
/// Sets velocity directly; only components already within the speed limits are overwritten.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Movement : InputAction, IInputAction
{
    protected Rigidbody2D _rigidBody;
    private Vector2 movementVelocity;
    [SerializeField] private bool canMove = true;
    [SerializeField] private float horizontalSpeed = 5;
    [SerializeField] private float verticalSpeed = 3;

    // Start is called before the first frame update
    void Start()
    {
        // getting rigid body
        _rigidBody = gameObject.GetComponent<Rigidbody2D>();

        // Re-enables movement at start regardless of the serialized canMove value.
        EnableMovement();
    }

    public void DisableMovement()
    {
        canMove = false;
    }

    public void EnableMovement()
    {
        canMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Action(float value)
    {
        if (canMove)
        {
            movementVelocity = _rigidBody.velocity;
            // using horizontal speed to limit movement speed
            if (_rigidBody.velocity.x <= horizontalSpeed && _rigidBody.velocity.x >= -horizontalSpeed)
            {
                // When already faster than horizontalSpeed, such as from a dash, input is ignored
                // so the extra speed is kept.
                movementVelocity.x = value * horizontalSpeed;
            }

            _rigidBody.velocity = movementVelocity;
        }
    }

    public override void Action(Vector2 direction)
    {
        if(canMove)
        {
            movementVelocity = _rigidBody.velocity;
            // using horizontal speed to limit movement speed
            if (_rigidBody.velocity.x <= horizontalSpeed && _rigidBody.velocity.x >= -horizontalSpeed)
            {
                movementVelocity.x = direction.x * horizontalSpeed;
            }

            // using vertical speed to limit movement speed
            if (_rigidBody.velocity.y <= verticalSpeed && _rigidBody.velocity.y >= -verticalSpeed)
            {
                // Vertical input is only applied while vertical speed is within the limit, so it
                // cannot brake a fast fall or jump.
                movementVelocity.y = direction.y * verticalSpeed;
            }

            _rigidBody.velocity = movementVelocity;
        }

    }
}
