using UnityEngine;

public class Item : Interactable
{
    public string ItemName;
    public GameObject theItem { get; private set; }

    // Start is called before the first frame update
    private void Start()
    {
        theItem = gameObject;
    }

    public override void Interact()
    {
        base.Interact();
    }
}
