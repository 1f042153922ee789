/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathUIPlayer : MonoBehaviour
{
   public void exitToMainMenu()
    {
        SceneManager.LoadScene(1);
    }
}
