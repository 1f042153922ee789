/*
 * Fills the character dropdown with the rig names from the asset library. Each selection destroys
 * the previous preview and spawns a copy of the matching prefab in main-menu mode with a weapon.
 * That copy is stored in DoNotDestroy.Player and kept across scene loads, so startGame's load
 * keeps it, while back destroys it first. OnCharacterChanged is raised after every selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System;

public class MenuManager : MonoBehaviour
{
    List<string> characters = new List<string>();
    public static MenuManager menu { get; private set; }
    public event Action OnCharacterChanged;
    public UIEntity StartingWidnow;
    public TMP_Dropdown CharacterSelect;
    public Transform spawnLocation;
    public GameObject[] weapons;
    public GameObject currentSelectedChar;


    public void ValueChanged()
    {
        if (OnCharacterChanged != null)
            OnCharacterChanged();
    }

    private void Awake()
    {
        menu = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartingWidnow.gameObject.SetActive(true);
        UIEventSystem.current.UIChanged(StartingWidnow.UIID);

        createCharOptions();
    }

    private void createCharOptions()
    {
        CharacterSelect.ClearOptions();
        foreach (var item in AssetLiberary.asset_lib.Characters)
        {
            Debug.Log("cahracter added");
            characters.Add(item.GetComponent<Player>().Rig.name);
        }
        CharacterSelect.AddOptions(characters);
        // Called directly so a preview exists before the user changes the dropdown.
        OnValueChanged();


    }

    public void OnValueChanged()
    {
        // When weapons[0] is empty, the preview's gun was created here, so it is destroyed with
        // the preview.
        if (currentSelectedChar != null)
        {
            //the gun made for the preview goes with it
            if (weapons[0] == null)
                Destroy(currentSelectedChar.GetComponent<FPScontroller>().WeaponHolder.weapons[0].gameObject);
            Destroy(currentSelectedChar);
            currentSelectedChar = null;
        }
       
        foreach (var item in AssetLiberary.asset_lib.Characters)
        {
            // Matches the caption text to a rig name; with duplicate names the first prefab wins
            // because of the break.
            if (CharacterSelect.captionText.text == item.GetComponent<Player>().Rig.name)
            {
                Debug.Log("Item changed");
                // The copy is raised by half the controller height so the capsule bottom rests on
                // spawnLocation.
                currentSelectedChar = item;

                //spawn preview model, then set up the copy and not the asset
                currentSelectedChar = Instantiate(currentSelectedChar, spawnLocation.position + new Vector3(0,(currentSelectedChar.GetComponent<CharacterController>().height/2),0), spawnLocation.rotation);

                // Main-menu mode makes FPScontroller free the cursor, hide the HUD and skip
                // movement.
                currentSelectedChar.GetComponent<FPScontroller>().isInMainMneu = true;

                // Turns the camera off but keeps look active, and clampLook sets the vertical look
                // range to zero.
                Look look = currentSelectedChar.GetComponent<EnterAct>().camera.GetComponent<Look>();
                look.isCamOn = false;
                look.isLookOn = true;
                look.clampLook = true;
               
                WeaponHolder weaponholder = currentSelectedChar.GetComponent<FPScontroller>().WeaponHolder;
                if (weapons[0] == null)
                {
                    GameObject TempWeapon = Instantiate(AssetLiberary.asset_lib.Guns[2]);
                    weaponholder.weapons[0] = TempWeapon.GetComponent<Weapon>();
                }
                else
                {
                    weaponholder.weapons[0] = weapons[0].GetComponent<Weapon>();

                }

                break;

            }
        }
        ValueChanged();
        // If no rig name matched, null is stored here.
        DoNotDestroy.Player = currentSelectedChar;
        DontDestroyOnLoad(DoNotDestroy.Player);


    }
    public void back()
    {
        Destroy(currentSelectedChar);
        SceneManager.LoadScene(0);
    }

    public void startGame()
    {   
        SceneManager.LoadScene(2);
    }


}
