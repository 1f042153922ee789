/*
 * Drives a slider from level generation progress. Its maximum is map size plus point count, its
 * value is the current size, and both refresh each fixed update.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingBar : MonoBehaviour
{
    LevelManager levelManager;
    Slider LoadingBar;
    void Start()
    {
        levelManager = LevelManager.current;
        LoadingBar = GetComponent<Slider>();
        LoadingBar.maxValue = levelManager.MapSize + levelManager.CountOfPoints;
        LoadingBar.value = 0;
    }
    void FixedUpdate()
    {
        
        LoadingBar.maxValue = levelManager.MapSize + levelManager.CountOfPoints;
        LoadingBar.value = levelManager.CurrentSize;
    }
}
