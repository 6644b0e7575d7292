/*
 * Spins this object about its own up axis at moveSpeed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
	public float moveSpeed = 20f;
	void Start()
	{

	}

	void Update()
	{
		transform.Rotate(Vector3.up * moveSpeed * Time.deltaTime);
    }
}
