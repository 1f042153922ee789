/*
 * Makes the assigned URP asset the active render pipeline each time this component is enabled, in
 * edit mode too.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[ExecuteAlways]
public class AutoLoadPipelineAsset : MonoBehaviour
{

    public UniversalRenderPipelineAsset pipelineAsset;

    private void OnEnable()
    {
        UpdatePipeline();
    }

    void UpdatePipeline()
    {
        if (pipelineAsset)
        {
            GraphicsSettings.renderPipelineAsset = pipelineAsset;
        }
    }
}
