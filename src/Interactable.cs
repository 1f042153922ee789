/*
 * Base for world objects a player can use from within a radius. Interacts stores the player,
 * checks distance and isInteracable, and then calls the virtual Interact. UIOverlay lets a
 * subclass rewrite its prompt before it is returned.
 */
using UnityEngine;

public class Interactable : MonoBehaviour, IInteratable
{
    public bool isInteracable = true;
    public float raduis = 10;
    protected string UIOverlayInterfaceText = "(E): Interact";

    //ref
    public Transform _playerRef { get; set; }

    public virtual void Interact()
    {
        Debug.Log("Interacting with " + transform.name);
    }

    public virtual void UIOverlayInterface()
    {
    }

    public string UIOverlay()
    {
        UIOverlayInterface();
        return UIOverlayInterfaceText;
    }

    public void Interacts(Player player)
    {
        _playerRef = player.transform;
        // One unit of slack past the gizmo sphere: a raduis of 10 accepts players up to 11 units
        // away. A failed check clears the stored player.
        if (Vector3.Distance(_playerRef.position, transform.position) <= raduis + 1 && isInteracable == true)
        {
            Interact();
        }
        else
        {
            _playerRef = null;
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, raduis);
    }
}
