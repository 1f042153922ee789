/*
 * Writes an FPS figure, taken from the last frame's delta time, to a UI text.
 */
using UnityEngine;

public class DebugFPSCounter : MonoBehaviour
{

    [SerializeField] private UnityEngine.UI.Text _fpsText;
    [Range(1f / 100f, 1)]
    [SerializeField] private float _hudRefreshRate = 0.1f;

    private float _timer;
 
    private void Update()
    {
        // _timer counts frames, not seconds, so the default 0.1 gives a threshold of 10 and the
        // text refreshes every 11th frame.
        if (_hudRefreshRate * 100f < _timer)
        {
            int fps = (int)(1f / Time.deltaTime);
            _fpsText.text = "FPS: " + fps.ToString();
            _timer = 0;
        }
        _timer++;
       
    }
}
