/*
 * Sizes a render texture to the screen, or to a fixed resolution when auto mode is off. In auto
 * mode it resizes whenever the screen size changes.
 */
using UnityEngine;

public class RenderTextureAutoResolution : MonoBehaviour
{
    [SerializeField] RenderTexture texture;
    [SerializeField] Vector2Int resolution = new(0, 0);
    [SerializeField] bool autoResolution = true;

    private void OnEnable() => ChangeRes();

    private void FixedUpdate()
    {
        if ((autoResolution) && texture != null && (Screen.height != texture.height || Screen.width != texture.width))
            ChangeRes();
    }

    void ChangeRes()
    {
        if (texture == null) return;

        // The texture is released before resizing and then recreated below at the new size.
        texture.Release();

        texture.width = autoResolution ? Screen.width : resolution.x;
        texture.height = autoResolution ? Screen.height : resolution.y;

        if (autoResolution)
            resolution = new Vector2Int(Screen.width, Screen.height);

        texture.Create();
    }
}
