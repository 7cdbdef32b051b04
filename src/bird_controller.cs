/*
 * Drives the player: a left click sets the upward velocity to Force and plays the flap sound if it
 * is idle, the z rotation tilts with vertical speed within ±MaxAngle, and entering a trigger named
 * hou shows the finish UI.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bird_controller : MonoBehaviour
{
    public float Force = 15;
    public float MaxAngle = 40;
    public GameObject UIFinish;


    private Rigidbody2D rbody;
    private AudioSource _playerAudio;
    // Start is called before the first frame update
    void Start()
    {
        rbody = GetComponent<Rigidbody2D>();
        _playerAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // 向上施加一个跳跃的力
            rbody.velocity = new Vector2(0, Force);
            if(!_playerAudio.isPlaying)
           _playerAudio.Play();
          
        }
        // 根据施加的力修改小鸟的朝向
        Vector3 currentAngle = transform.eulerAngles;
        currentAngle.z += rbody.velocity.y * 0.1f;
        // Subtracting 180 and then shifting 180 the other way maps Unity's 0–360 angle into a
        // signed range, so the clamp limits both sides; for example, 350 becomes 170 and then -10.
        currentAngle.z -= 180;
        if (currentAngle.z > 0)
        {
            currentAngle.z -= 180;
        }
        else 
        {
            currentAngle.z += 180;
        }
            // 修改z得到固定值时，开始转圈
        currentAngle.z = Mathf.Clamp(currentAngle.z, -MaxAngle,MaxAngle );
        transform.eulerAngles = currentAngle; 

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "hou")
            UIFinish.SetActive(true);
            
    }
}
