using UnityEngine;

/// <summary>
/// Turns this object every frame to face Target.
/// </summary>
public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // With no Target assigned, the object keeps its current rotation.
        if (Target != null)
        {
            transform.LookAt(Target);
        }
    } 
}
