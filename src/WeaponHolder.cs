using UnityEngine;

public class WeaponHolder : MonoBehaviour
{
    //the weapon slots of the player
    public Weapon[] weapons = new Weapon[3];
    public int curretnWpnActive;
    public bool canHaveThridWpn;

    //hands that follow the held gun
    public IKController followLeft;
    public IKController followRight;

    //where a swapped weapon is dropped
    public Transform DropItemPos;

    //only the weapon in the active slot is out
    private void Update()
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            if (weapons[i] != null)
            {
                weapons[i].gameObject.SetActive(i == curretnWpnActive);
            }
        }
    }
}
