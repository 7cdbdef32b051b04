using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Plays the attached AudioSource each time the pointer enters this element.
/// </summary>
public class ClickAudio : MonoBehaviour, IPointerEnterHandler
{
    AudioSource _clickAudio;
    public void OnPointerEnter(PointerEventData eventData)
    {
        _clickAudio.Play();
    }
    // Start is called before the first frame update
    void Start()
    {
        //检索附加到游戏对象的音频剪辑组件组件
        _clickAudio = GetComponent<AudioSource>();
    }
}
