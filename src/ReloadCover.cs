/*
 * Reload loads the scene at build index 0; mouse enter scales this object to 1.2.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadCover : MonoBehaviour
{

    public void Reload()
    {
        SceneManager.LoadScene(0);
    }
    void OnMouseEnter()
    {
        gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }
}
