/*
 * Scrolls seven background transforms left at per-index speeds, jumping any but one named PG
 * forward two widths once it passes -width.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

public class background : MonoBehaviour
{
    public List<float> speed; 
    /// <summary>
    /// Static so pipe_controller can swap in all zeros to halt scrolling.
    /// </summary>
    public static List<float> currentSpeed;


    public List<Transform> bgTransform;
    public float width = 17.85f;  
   


    void Start()
    {

        currentSpeed = speed;
      

    }

    // Update is called once per frame
    void Update()
    {
        // 背景移动
        for (int i = 0; i < 7; i++)
        {
            Vector3 movePos = bgTransform[i].position;
            movePos.x -= currentSpeed[i] * Time.deltaTime;
            // 当背景移出摄像机左侧时，移动到背景的右边
            if (movePos.x < -width && bgTransform[i].name!= "PG")
            {
                // With width 17.85, an x of -17.9 becomes 17.8.
                movePos.x += width * 2;
            }
            bgTransform[i].position = movePos;
        }
        
        
    }
}
