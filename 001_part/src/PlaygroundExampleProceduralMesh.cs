/*
 * Draws a Reset button that reloads the current scene when clicked.
 */
using UnityEngine;
[System.Serializable]
public class PlaygroundExampleProceduralMesh : MonoBehaviour 
{
    public void OnGUI()
    {
        if(GUI.Button(new Rect(10, 10, 80, 20), "Reset")) Application.LoadLevel(Application.loadedLevel);
    }
}
