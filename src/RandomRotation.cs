/*
 * Each time the object is enabled, sets a random z rotation of 0 to 45 degrees.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
	void OnEnable()
	{
		Vector3 angles = transform.localRotation.eulerAngles;
		angles.z = Random.Range(0f, 45f);
		transform.localRotation = Quaternion.Euler(angles);
	}
}
