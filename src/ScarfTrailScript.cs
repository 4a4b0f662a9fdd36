/*
 * Shows or hides a TrailRenderer in response to EventHandler events. When shown, it restores the
 * color read from scarfMaterial; when hidden, it uses a transparent color and zero trail time.
 */
using UnityEngine;

public class ScarfTrailScript : MonoBehaviour
{
    public Material scarfMaterial;
    private TrailRenderer trailRenderer;
    private Material scarfTrailMaterial;
    private Color rememberMaterialColor;
    private Color invisibleColor = new Color(0, 0, 0, 0);
    private void OnEnable()
    {
        // Handlers are added on enable and removed on disable, so a disabled scarf ignores both
        // events.
        trailRenderer = GetComponent<TrailRenderer>();
        setScarfVariables();
        EventHandler.OnTriggerSetScarfTrailTime += SetScarfTrailTime;
        EventHandler.OnToggleScarfTrailVisibility += ToggleTrailVisibility;
    }

    private void OnDisable()
    {
        EventHandler.OnTriggerSetScarfTrailTime -= SetScarfTrailTime;
        EventHandler.OnToggleScarfTrailVisibility -= ToggleTrailVisibility;
    }

    void setScarfVariables()
    {
        scarfTrailMaterial = trailRenderer.material;
        // Color restored every time the trail is made visible again.
        rememberMaterialColor = scarfMaterial.color;
    }

    void SetScarfTrailTime(float time)
    {
        trailRenderer.time = time;
    }

    void ToggleTrailVisibility(bool visible)
    {
        if (visible)
        {
            scarfTrailMaterial.color = rememberMaterialColor;
            SetScarfTrailTime(0.25f);
        }
        else
        {
            // Clear drops the points already drawn, and time 0 keeps new points from lingering.
            trailRenderer.Clear();
            scarfTrailMaterial.color = invisibleColor;
            SetScarfTrailTime(0);
        }
    }
}
