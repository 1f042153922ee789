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

            Interactable raduis = hit.collider.GetComponent<Interactable>(); //raidus
            if (raduis != null)
            {
                IInteratable UIText = raduis.GetComponent<IInteratable>();

                if (Vector3.Distance(this.transform.position, hit.transform.position) <= raduis.raduis)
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
        Gizmos.DrawRay(UIray.origin, UIray.direction * 20f);
    }
    public void interact()
    {
        Debug.Log("ineract attemped");

        ray = camera.ScreenPointToRay(mousePosition);
        if (Physics.Raycast(ray, out hit, 1000))
        {

            IInteratable aux = hit.collider.GetComponent<IInteratable>();
            if (aux != null)
            {
                Debug.Log("attempt setFocus");
                aux.Interacts(this.GetComponent<Player>());
            }
        }
    }
}
