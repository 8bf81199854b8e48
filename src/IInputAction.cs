/*
 * Declares three Action overloads: no argument, a float, or a Vector2.
 */
using UnityEngine;

public interface IInputAction
{
    void Action();
    void Action(float value);
    void Action(Vector2 value);
    
}
