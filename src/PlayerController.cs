using UnityEngine;

[RequireComponent(typeof(Player))]
public class PlayerController : MonoBehaviour
{
    // private variables
    private int controlPlayer;

    // public variables
    [SerializeField] public InputAction JumpAction;
    [SerializeField] public InputAction MovementAction;
    [SerializeField] public InputAction DashAction;
    [SerializeField] public InputAction SlamAction;
    [SerializeField] public InputAction AttackAction;
    /// <summary>
    /// Lock over all routed actions, separate from each action's own enable state such as
    /// Movement's canMove.
    /// </summary>
    [SerializeField] private bool hasControl = true;

    public int ControlPlayer
    {
        get
        {
            return this.controlPlayer;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Copied once in Start, so changing the player number later does not update the
        // controller.
        controlPlayer = gameObject.GetComponent<Player>().PlayerNumber;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // control overwrite

    /// <summary>
    /// seperate game control lock from movement lock
    /// </summary>
    public void DisableControls()
    {
        hasControl = false;
    }

    /// <summary>
    /// seperate game control lock from movement lock
    /// </summary>
    public void EnableControls()
    {
        hasControl = true;
    }

    // action possibilities

    public void Jump()
    {
        if (hasControl)
        {
            // Actions are inspector-assigned; an unassigned slot throws when its input arrives.
            JumpAction.Action();
        }
    }

    public void JumpDive(float value)
    {
        if (hasControl)
        {
            // Routes through the float overload, which Jump treats as a dive.
            JumpAction.Action(value);
        } 
    }

    public void Move(float direction)
    {
        if (hasControl)
        {
            // Uses the float overload, so only horizontal movement is driven from here.
            MovementAction.Action(direction);
        }
    }

    public void Dash(Vector2 direction)
    {
        if (hasControl)
        {
            DashAction.Action(direction);
        }
    }
}
