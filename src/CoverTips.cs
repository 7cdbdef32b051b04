/*
 * When the Button on this object is clicked, turns on the three assigned objects at once; Start
 * must run first to register the handler.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class CoverTips : MonoBehaviour
{
    public GameObject Black;
    public GameObject Covertips;
    public GameObject Confirm;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }
   
    void Update()
    {
    }
    void OnClick()
    {
        Black.SetActive(true);
        Covertips.SetActive(true);
        Confirm.SetActive(true);
    }
}
