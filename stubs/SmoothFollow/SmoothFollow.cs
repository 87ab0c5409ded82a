// Stand-in for Unity's standard SmoothFollow camera script: keeps the camera behind and above its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		transform.position = target.position + new Vector3(0, 5f, 10f);
		transform.LookAt(target);
	}
}
