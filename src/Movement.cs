using JetBrains.Annotations;
using UnityEngine;

public class Movement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Step is 0.7 units per second, about 0.0117 units at 60 fps.
        Vector3 movePos = gameObject.transform.position;
        movePos.x = movePos.x - 0.7f * Time.deltaTime;
        gameObject.transform.position = movePos;
    }
}
