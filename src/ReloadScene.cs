/*
 * Reload loads the scene at build index 1, replacing the loaded scenes.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadScene : MonoBehaviour
{

    
    public void Reload()
    {
        SceneManager.LoadScene(1);
    }

}
