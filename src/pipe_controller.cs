/*
 * Reacts to a crash: on the first Player-tagged collision or the first trigger, it destroys the
 * other object, spawns two pieces at its position and shows the retry UI, and each of these paths
 * zeros background.currentSpeed. Collisions also set canSwitch, after which Update eases the main
 * camera's z toward -5 through CamSwitch, which also zeros x and y.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pipe_controller : MonoBehaviour
{

    static int score = 0;
    bool canBroke = true;
    bool canSwitch;
    float camZ;
    Transform cam;
    /// <summary>
    /// SmoothDamp reads and writes this velocity between frames, so it must persist as a field.
    /// </summary>
    float currentV;

    public GameObject brokekey1;
    public GameObject brokekey2;
    public GameObject UIretry;
    // Start is called before the first frame update

    void Start()
    {
        //检索存在的相机
        cam = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {

        if (canSwitch)
        {
            camZ = Mathf.SmoothDamp(cam.position.z, -5, ref currentV, 0.5f);
            CamSwitch();
        }

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("you die");
        //是Player组且没碰撞过
        if (collision.gameObject.tag == "Player" && canBroke == true)
        {
            // Cleared first so both handlers share one break; later contacts skip this block.
            canBroke = false;
            //检索player的位置
            Vector3 pos = collision.gameObject.transform.position;
            //删除player对象
            Destroy(collision.gameObject);
            //并在player位置生成两个碎片
            Instantiate(brokekey1, pos, Quaternion.identity);
            Instantiate(brokekey2, pos, Quaternion.identity);
            //UI裂痕
            UIretry.SetActive(true);
        }

        // Runs on every collision, not just the first Player hit, so any contact halts scrolling
        // and starts the camera move.
        List<float> speed = new List<float>();
        for (int i = 0; i < 7; i++)
            speed.Add(0);

        background.currentSpeed = speed;
        canSwitch = true;
    }

        //碰撞触发器，后和下碰撞
        void OnTriggerEnter2D(Collider2D collision)
    {
        // Unlike the collision path, any trigger breaks the other object whatever its tag, and
        // leaves the camera alone.
        if (canBroke == true)
        {
            canBroke = false;
            //检索发生碰撞的物体的位置（障碍物 Pipe）
            Vector3 pos = collision.gameObject.transform.position;



            List<float> speed = new List<float>();
            for (int i = 0; i < 7; i++)
                speed.Add(0);

            background.currentSpeed = speed;
           
            //删除发生碰撞的物体（障碍物 Pipe）
            Destroy(collision.gameObject);
            //并且在发生碰撞的物体的位置生成两个碎片
            Instantiate(brokekey1, pos, Quaternion.identity);
            Instantiate(brokekey2, pos, Quaternion.identity);
            UIretry.SetActive(true);
        }


    }
    public void CamSwitch()
    {
        cam.position = new Vector3(0, 0, camZ);
    }
    
}
