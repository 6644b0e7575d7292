using UnityEngine;

/// <summary>
/// The bullet camera. HaveAnotherTimeSytem is raised while play is frozen and lowered on resume.
/// </summary>
public class AS_ActionCamera : MonoBehaviour
{
    public bool HaveAnotherTimeSytem;
}
