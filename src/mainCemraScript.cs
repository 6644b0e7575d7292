using UnityEngine;

public class mainCemraScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Slow constant spin of 3 degrees per second around the local up axis.
        transform.Rotate(Vector3.up * Time.deltaTime * 3f);

    }
}
