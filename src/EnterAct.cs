/*
 * Player-side interaction. Every frame it casts a ray from the camera through the mouse position
 * and shows an interactable's overlay text while this object is within that interactable's radius,
 * otherwise it clears the text. When Ability2 is true it casts again and calls Interacts on the
 * hit IInteratable with this object's Player.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class EnterAct : PlayerInput
{

    [Header("main camera")]
    public Camera camera;

    private Ray ray;
    private Ray UIray;
    private RaycastHit hit;

    public TMPro.TMP_Text EnteractText;


    private void Update()
    {
        UICharInfo();
        // Ability2 and mousePosition come from the PlayerInput base class.
        if (Ability2)
        {
            interact();
        }
    }
    void UICharInfo()
    {
        UIray = camera.ScreenPointToRay(mousePosition);
        if (Physics.Raycast(UIray, out hit, 1000))
        {

            Interactable interactable = hit.collider.GetComponent<Interactable>();
            if (interactable != null)
            {
                // The overlay text comes from an IInteratable on the same object as the
                // Interactable.
                IInteratable UIText = interactable.GetComponent<IInteratable>();

                // The distance is measured between transforms, not to the hit point, and compared
                // with the interactable's raduis.
                if (Vector3.Distance(this.transform.position, hit.transform.position) <= interactable.raduis)
                {
                    EnteractText.text = UIText.UIOverlay();
                }
                else
                {
                    EnteractText.text = "";
                }
            }
            else
            {
                EnteractText.text = "";
            }
          
        }
        else
        {
            EnteractText.text = "";
        }
    }
    void OnDrawGizmos()
    {
        // Draws the last overlay ray, 20 units long, in the scene view.
        Gizmos.DrawRay(UIray.origin, UIray.direction * 20f);
    }
    public void interact()
    {
        Debug.Log("ineract attemped");

        ray = camera.ScreenPointToRay(mousePosition);
        // Unlike UICharInfo, this path applies no radius check before calling Interacts.
        if (Physics.Raycast(ray, out hit, 1000))
        {

            IInteratable interactable = hit.collider.GetComponent<IInteratable>();
            if (interactable != null)
            {
                Debug.Log("attempt setFocus");
                interactable.Interacts(this.GetComponent<Player>());
            }
        }
    }
}
