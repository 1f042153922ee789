/*
 * Keeps the last value of each input action in a public field: vector actions store the value as
 * sent, and button actions store whether the press counts as down. A later message overwrites an
 * earlier one.
 */
using UnityEngine;
using UnityEngine.InputSystem;

//holds what the player presses, filled by the input system's messages
public class PlayerInput : MonoBehaviour
{
    public Vector2 Move;
    public Vector2 Look;
    public Vector2 mousePosition;

    //Jump, Attack and Inventory are reset by the scripts that read them
    public bool Jump;
    public bool Crouch;
    public bool Sprint;
    public bool Attack;
    public bool Aim;
    public bool Ability2;
    public bool Ability3;
    public bool Inventory;
    public bool Click;
    /// <summary>
    /// No handler here sets PauseInputs, so it changes only when another script writes it.
    /// </summary>
    public bool PauseInputs;

    void OnMove(InputValue value)
    {
        Move = value.Get<Vector2>();
    }

    void OnLook(InputValue value)
    {
        Look = value.Get<Vector2>();
    }

    void OnPoint(InputValue value)
    {
        mousePosition = value.Get<Vector2>();
    }

    void OnJump(InputValue value)
    {
        // isPressed also turns an analog value into a button state, so a later message carrying a
        // released value sets the flag back to false.
        Jump = value.isPressed;
    }

    void OnCrouch(InputValue value)
    {
        Crouch = value.isPressed;
    }

    void OnSprint(InputValue value)
    {
        Sprint = value.isPressed;
    }

    void OnAttack(InputValue value)
    {
        Attack = value.isPressed;
    }

    void OnAim(InputValue value)
    {
        Aim = value.isPressed;
    }

    void OnAbility2(InputValue value)
    {
        Ability2 = value.isPressed;
    }

    void OnAbility3(InputValue value)
    {
        Ability3 = value.isPressed;
    }

    void OnInventory(InputValue value)
    {
        Inventory = value.isPressed;
    }

    void OnClick(InputValue value)
    {
        Click = value.isPressed;
    }
}
