/*
 * Quits the application when this object's Button is clicked, and enlarges the button by a fifth
 * once the mouse enters it.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class Quit : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnMouseEnter()
    {
        GetComponent<Button>().transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }
    void OnClick()
    {
        Application.Quit();
    }
}
