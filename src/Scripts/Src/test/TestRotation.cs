/*
 * Each frame, rotates C by the rotation that turns A's position direction onto B's, and draws
 * debug lines that compare C's local up with world up.
 */
using UnityEngine;

public class TestRotation : MonoBehaviour
{
	public Transform A;
	public Transform B;
	public Transform C;
	Quaternion q1 = Quaternion.identity;
	
	void Start()
	{
	
	}

	void Update()
	{
		q1.SetFromToRotation(A.position, B.position);
		C.rotation = q1;
		
		Debug.DrawLine(Vector3.zero, A.position, Color.red);
		Debug.DrawLine(Vector3.zero, B.position, Color.green);
		
		Debug.DrawLine(C.position, C.position + new Vector3(0, 10, 0), Color.black);
		Debug.DrawLine(C.position, C.TransformPoint(Vector3.up * 15.0f), Color.yellow);
	}
}
