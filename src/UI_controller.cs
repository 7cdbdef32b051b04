using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds scene references for the retry screen and black overlay.
/// </summary>
public class UI_controller : MonoBehaviour
{
    public GameObject UIretry;
    public GameObject UIblack;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
