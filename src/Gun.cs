using UnityEngine;

/// <summary>
/// One of the level's guns: bullets left in its clip, and the scope's zoom step and state.
/// </summary>
public class Gun : MonoBehaviour
{
    public int Clip;
    public int IndexZoom;
    public bool Zooming;
}
