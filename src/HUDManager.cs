/*
 * Finds the Player above this object and sizes the armor and health sliders from the rig's Armor
 * and Health. Each frame copies the current values from PlayerArmor and PlayerHealth into those
 * sliders. It then converts each value to an integer percentage that drives two effects.
 * Armor-damage images switch on in stages, and a blood vignette grows more opaque as health falls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HUDManager : MonoBehaviour
{
    Player player_ref;
    public float AnimSCale = 1;
    #region GUI Elements
    Slider ArmorBar;
    Slider HitPointBar;
    public List<Image> ArmorDamage_imgs;
    public Image BloodVinette;
    float transparency;
    Vector3 bloodScale;
    PlayerHealth health;
    PlayerArmor armor;
    #endregion 

    #region Monobehvior
    private void Start()
    {
        player_ref = Leviathan.Find.FindInParent<Player>(transform);
        health = player_ref.GetComponent<PlayerHealth>();
        armor = player_ref.GetComponent<PlayerArmor>();
        
        //with this detph it is not efficnet 
        ArmorBar = Leviathan.Find.FindChild(GetComponentInChildren<RectTransform>(), "ArmorBar").GetComponent<Slider>();
        HitPointBar = Leviathan.Find.FindChild(GetComponentInChildren<RectTransform>(), "HealthBar").GetComponent<Slider>();
        // set bars  based on stat values  (from rig)
        ArmorBar.maxValue = player_ref.Rig.Armor;
        HitPointBar.maxValue = player_ref.Rig.Health;
        bloodScale = BloodVinette.rectTransform.localScale; 
        
    }
    // Update is called once per frame
    void Update()
    {
        //set armour and health
        ArmorBar.value = (armor.CurrentArmor);
        HitPointBar.value = (health.CurrentHealth);

        //set widgtes for low armour 
        ArmorDamag_UI_FX((int)(ArmorBar.value / ArmorBar.maxValue * 100));
        Debug.Log("armor %"+(int)(ArmorBar.value / ArmorBar.maxValue * 100));

        HealthDamage_FX_UI((int)(HitPointBar.value / HitPointBar.maxValue * 100));
        Debug.Log("health %" + (int)(HitPointBar.value / HitPointBar.maxValue * 100));


    }

    /// <summary>
    /// The colour is applied before this call computes transparency, so a new alpha shows on the
    /// next frame. The checks run in order and the last match wins: at 25 percent, the 30 test sets
    /// 0.4 and the 20 test does not apply.
    /// </summary>
    void HealthDamage_FX_UI(int percent)
    {
        //apply staged transparnacy 

        BloodVinette.color = 
        new Color(BloodVinette.color.r, BloodVinette.color.g, BloodVinette.color.b, transparency);
       

        // Scales the size captured in Start, so an AnimSCale of 1 keeps the original size.
        BloodVinette.rectTransform.localScale = bloodScale *AnimSCale;



        if (percent > 90)
        {
            transparency = 0;
        }
        if (percent <= 90)
        {
            transparency = 0.05f;
        }
        if (percent <= 80)
        {
            transparency = 0.1f;
        }
        if (percent <= 60)
        {
            transparency = 0.2f;
        }
        if (percent <= 30)
        {
            transparency = 0.4f;
        }
        if (percent <= 20)
        {
            transparency = 0.6f;
        }

    }

    /// <summary>
    /// The bands are above 80, 51 to 80, 31 to 50, and 30 or less. Indices 0, 1, 3 and 4 require at
    /// least five images. A percentage above 100 matches no band and leaves the images as they
    /// were.
    /// </summary>
    void ArmorDamag_UI_FX(int percent)
    {
        if (percent <= 100 && percent > 80)
        {
            foreach (var item in ArmorDamage_imgs)
            {
                item.enabled = false;
            }
        }

        if (percent <= 80 && percent > 50)
        {
            foreach (var item in ArmorDamage_imgs)
            {
                item.enabled = false;
            }
            ArmorDamage_imgs[0].enabled = true;
            ArmorDamage_imgs[1].enabled = true;
        }
        if (percent <= 50 && percent > 30)
        {
            foreach (var item in ArmorDamage_imgs)
            {
                item.enabled = false;
            }
            ArmorDamage_imgs[0].enabled = true;
            ArmorDamage_imgs[1].enabled = true;
            ArmorDamage_imgs[3].enabled = true;
            ArmorDamage_imgs[4].enabled = true;
        }

        if (percent <= 30)
        {
        foreach (var item in ArmorDamage_imgs)
        {
            item.enabled = true;
        }

        }

    }

    #endregion
}
