/*
 * Hides the system navigation UI at start, then loads the Menu scene 0.1 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour 
{
    void Start () 
    {
        DisableSystemUI.DisableNavUI();
        Invoke("NextScene", 0.1f);
    }

    void NextScene()
    {
        Application.LoadLevel("Menu");
    }
}
