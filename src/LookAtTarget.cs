/*
 * Each frame eases this object's rotation toward target[index], stepping on to the next slot,
 * wrapping around, while that one is missing; an empty array becomes the Player-tagged object.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {
	
	public Transform[] target;
	
	int index;
	
	void Update()
	{	
		if(!target[index])
		{
			index = (int)Mathf.Repeat(index+1, target.Length);
		}
		else
		{			
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target[index].position - transform.position), Time.deltaTime * 2);
		}
	}	

	void Awake()
	{
		if(target.Length <= 0)
		{
			target = new Transform[1];
			target[0] = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
}
