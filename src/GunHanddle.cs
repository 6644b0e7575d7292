using UnityEngine;

/// <summary>
/// Holds the level's guns; CurrentGun is the one chosen before play, the saved "CurrentGUN" (0 to 4).
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public Gun[] Guns;
    public Gun CurrentGun;

    void Awake()
    {
        CurrentGun = Guns[PlayerPrefs.GetInt("CurrentGUN")];
    }
}
