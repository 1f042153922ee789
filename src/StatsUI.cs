/*
 * Copies the selected character's rig stats onto seven sliders on each fixed update. It re-reads
 * the Player component whenever the menu manager reports a character change, so sliders must hold
 * at least seven entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsUI : MonoBehaviour
{
    public Slider[] sliders;
    MenuManager menuManager;

    Player player;
    // Start is called before the first frame update
    void Start()
    {
        
        menuManager = MenuManager.menu;
        player = menuManager.currentSelectedChar.GetComponent<Player>();
        menuManager.OnCharacterChanged += OncharacterChanged;
    }
    private void OnDestroy() 
    {
        menuManager.OnCharacterChanged -= OncharacterChanged;
    }

    void OncharacterChanged()
    {
        player = menuManager.currentSelectedChar.GetComponent<Player>();
    }

    void FixedUpdate()
    {
        sliders[0].value = player.Rig.Health;
        sliders[1].value = player.Rig.STR;
        sliders[2].value = player.Rig.AGL;
        sliders[3].value = player.Rig.INT;
        sliders[4].value = player.Rig.Armor;
        sliders[5].value = player.Rig.BatteryCapacity;
        // For example, a move speed of 5 and a sprint speed of 3 show as 8.
        sliders[6].value = player.Rig.MoveSpeed + player.Rig.SprintSpeed;
    }
}
