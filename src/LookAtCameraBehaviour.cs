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
        // Camera.main is null when the scene has no main camera, so this frame is skipped.
        if(Camera.main == null)
        {
            return;
        }

        // Uses this object's own height, so it turns only around the vertical axis.
        transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y,
            Camera.main.transform.position.z));
    }
}
