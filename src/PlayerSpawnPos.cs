/*
 * When the level manager reports a generated level, this prepares the persistent player for play,
 * clones it at this spawn point and deactivates the original. Instantiate copies component values,
 * so the settings made beforehand carry into the clone.
 */
using UnityEngine;

public class PlayerSpawnPos : MonoBehaviour
{

    GameObject Player;
    GameObject NewPlayer;
    // Start is called before the first frame update
    void Start()
    {
        LevelManager.current.OnlevelWasGenerated += spawnPlayer;
    }
    private void OnDestroy() 
    {
        LevelManager.current.OnlevelWasGenerated -= spawnPlayer;
    }

    void spawnPlayer()
    {
        Player = DoNotDestroy.Player;
        Player.GetComponent<FPScontroller>().isInMainMneu = false;
        Look lookComp = Player.GetComponent<EnterAct>().camera.GetComponent<Look>();
        lookComp.isLookOn = true;
        lookComp.isCamOn = true;
        lookComp.clampLook = false;
        
        // For example, a height of 2 lifts the clone by 1 above this point.
        NewPlayer = Instantiate(Player,transform.position + new Vector3(0,Player.GetComponent<CharacterController>().height / 2,0),transform.rotation);
        NewPlayer.SetActive(true);
        Player.SetActive(false);
    } 
}
