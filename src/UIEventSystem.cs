/*
 * Static hub for UI messages. UIChanged, UIIsInteracable and PlayerDeath raise their int-id events
 * for any subscribers and do nothing when there are none. LoadScene and exitApp wrap scene loading
 * and quitting, and current is the last instance to run Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class UIEventSystem : MonoBehaviour
{
    public static UIEventSystem current{ get; private set; }
    void Awake()
    {
        current = this;
    }

    public void UIChanged( int elementId)
    {
        if (OnUIChanged != null)
        {
            OnUIChanged(elementId);
        }
    }

    public void UIIsInteracable(int id)
    {
        if (OnUIIsInteracable != null)
        {
            OnUIIsInteracable(id);
        }
    }
    public void PlayerDeath(int id)
    {
        if (OnPlayerDeath != null)
        {
            OnPlayerDeath(id);
        }
    }
  
    public void LoadScene(int index)
    {
        SceneManager.LoadScene(index);
    }

    public void exitApp()
    {
       // Application.Quit has no effect inside the editor.
       Application.Quit();
    }

    public event System.Action<int> OnPlayerDeath;
    public event System.Action<int> OnUIIsInteracable;
    public event System.Action<int> OnUIChanged;
}
