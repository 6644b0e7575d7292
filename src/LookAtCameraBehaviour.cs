using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Camera.current can be null outside rendering, so this frame is skipped.
        if(Camera.current == null)
        {
            return;
        }

        // Uses this object's own height, so it turns only around the vertical axis.
        transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y,
            Camera.current.transform.position.z));
    }
}
