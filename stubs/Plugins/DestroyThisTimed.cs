// Stand-in for the DestroyThisTimed utility script: destroys its object a set time after it starts.
using UnityEngine;

public class DestroyThisTimed : MonoBehaviour
{
	public float destroyTime = 5f;

	void Start()
	{
		Destroy(gameObject, destroyTime);
	}
}
