using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Ammo : Item
{
    [Header("Item Info")]
    public int amount;
    public int maxStack;
    public Image Icon;

    public AmmoType ammoType;

    

    public enum AmmoType
    {
        light,
        meduim,
        heavy
    }

    public override void UIOverlayInterface()
    {
        base.UIOverlayInterface();
    }
    public override void Interact()
    {
        base.Interact();
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
