/*
 * Writes a fixed message to the console each time UIEventFired is called.
 */
using UnityEngine;

public class DebugUIElements : MonoBehaviour
{
public void UIEventFired()
    {
        Debug.Log("this Event has Fired");
    }
}
