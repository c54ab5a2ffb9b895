/*
 * Lets a colored object act as a palette swatch. Hovering flashes its material black and fades it
 * back toward its starting color. Clicking publishes that color to
 * PlaygroundExamplePaint.selectedColor, then flashes white and fades back. Every change goes
 * through sharedMaterial, so all renderers using the same material change together.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Colorpicker : MonoBehaviour 
{
    /// <summary>
    /// Captured once in Start and used as the fade target and the color that is published on click.
    /// </summary>
    private Color32 initialColor;
    public void Start()
    {
        initialColor = GetComponent<Renderer>().sharedMaterial.color;
    }
    public IEnumerator OnMouseEnter()
    {
        GetComponent<Renderer>().sharedMaterial.color = Color.black;
        float fadeTime = Time.time + 0.5f;
        float t = 0;
        // Each frame lerps from the current color toward initialColor with t growing by
        // deltaTime/0.5, so the fade speeds up as it goes; a left click in the same frame ends the
        // hover fade so OnMouseDown's fade runs alone.
        while(Time.time < fadeTime && !Input.GetMouseButtonDown(0))
        {
            GetComponent<Renderer>().sharedMaterial.color = Color.Lerp(GetComponent<Renderer>().sharedMaterial.color, initialColor, t);
            t += Time.deltaTime / 0.5f;
            yield return null;
        }
    }
    public void OnMouseExit()
    {
        GetComponent<Renderer>().sharedMaterial.color = initialColor;
    }
    public IEnumerator OnMouseDown()
    {
        GetComponent<Renderer>().sharedMaterial.color = initialColor;
        // The color is restored before it is read, so the published value is initialColor and not
        // a color from partway through the hover fade.
        PlaygroundExamplePaint.selectedColor = GetComponent<Renderer>().sharedMaterial.color;
        GetComponent<Renderer>().sharedMaterial.color = Color.white;
        float fadeTime = Time.time + 0.5f;
        float t = 0;
        while(Time.time < fadeTime)
        {
            GetComponent<Renderer>().sharedMaterial.color = Color.Lerp(GetComponent<Renderer>().sharedMaterial.color, initialColor, t);
            t += Time.deltaTime / 0.5f;
            yield return null;
        }
    }
}
