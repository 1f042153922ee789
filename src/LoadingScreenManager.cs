/*
 * Registers itself as the static current, hides itself when LevelManager raises
 * OnlevelWasGenerated, and is shown again through Loading.
 */
using UnityEngine;

public class LoadingScreenManager : MonoBehaviour
{
    public static LoadingScreenManager current;


    private void Awake()
    {
        current = this;
    }
    void Start()
    {
        LevelManager.current.OnlevelWasGenerated += loadingFinished;
    }
    private void OnDestroy()
    {
        LevelManager.current.OnlevelWasGenerated -= loadingFinished;

    }

    void loadingFinished()
    {   
        gameObject.SetActive(false);
       
    }
    public void Loading()
    {
        gameObject.SetActive(true);

    }
}
