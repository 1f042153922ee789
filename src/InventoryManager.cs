/*
 * Opens and closes the inventory panel each time the Inventory input flag is raised. It clears the
 * flag so one press toggles once, and turns Look off while the panel is open.
 */
using Leviathan;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    private EnterAct input;
    private Look look;

    [SerializeField]
    private Transform itemDropPos;

    [SerializeField]
    private GameObject Inventory;

    private bool isInventoryOpen;

    // Start is called before the first frame update
    private void Start()
    {
        input = Find.FindInParent<EnterAct>(transform);
        look = Find.FindChild<Look>(input.transform);
    }

    // Update is called once per frame
    private void Update()
    {
        if (input.Inventory)
        {
            input.Inventory = false;
            isInventoryOpen = !isInventoryOpen;
            // Every toggle locks and hides the cursor. While the panel is open, the check below
            // makes it visible and confined on every frame.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        Inventory.SetActive(isInventoryOpen);
        if (look != null)
        {
            look.isLookOn = !isInventoryOpen;
        }
        if (isInventoryOpen)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.Confined;
        }
    }
}
