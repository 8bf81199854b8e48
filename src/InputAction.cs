using UnityEngine;

/// <summary>
/// Base of the actions PlayerController routes input to; an overload an action doesn't override
/// does nothing.
/// </summary>
public abstract class InputAction : MonoBehaviour, IInputAction
{
    public virtual void Action()
    {
    }

    public virtual void Action(float value)
    {
    }

    public virtual void Action(Vector2 value)
    {
    }
}
