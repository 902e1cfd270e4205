/*
 * Runs three endless coroutines that change the scene's objects through UniqueObjectManager. Each
 * waits 3 seconds and then runs once per second. One keeps the number of created objects near ten
 * by destroying or spawning one object. One puts the first created object under another created
 * object. One sets a random scene object to a random scale.
 */
using UnityEngine;
using System;
using System.Collections;

public class UniqueGameLogic : MonoBehaviour
{	
	public UniqueGameLogic() : base()
	{
		
	}
	
	public void Start()
	{
		StartCoroutine(DestroyOrCreateRoutine(3f, 1f));
		StartCoroutine(ScaleRoutine(3f, 1f));
		StartCoroutine(MakeChildRoutine(3f, 1f));
	}
	
	public IEnumerator DestroyOrCreateRoutine(float delaySeconds, float runEverySeconds)
	{
		yield return new WaitForSeconds(delaySeconds);
		while(true)
		{
			// More than 9 objects removes one at random; otherwise a random prefab is spawned. For
			// example, 10 objects drop to 9, and the next tick spawns one back to 10.
			if(UniqueObjectManager.CreatedObjects.Count > 9)
			{
				UniqueObjectManager.DestroyObject(UniqueObjectManager.CreatedObjects[UnityEngine.Random.Range(0, UniqueObjectManager.CreatedObjects.Count)]);
			}
			else
			{
				// The spawn position is within 10 units of the origin, with a random rotation, and
				// the prefab is passed by name.
				UniqueObjectManager.InstantiatePrefab(UniqueObjectManager.Prefabs[UnityEngine.Random.Range(0, UniqueObjectManager.Prefabs.Length)].name, UnityEngine.Random.insideUnitSphere * 10f, UnityEngine.Random.rotation);
			}
			yield return new WaitForSeconds(runEverySeconds);
		}
	}
	
	public IEnumerator MakeChildRoutine(float delaySeconds, float runEverySeconds)
	{
		yield return new WaitForSeconds(delaySeconds);
		while(true)
		{
			// More than 4 objects are needed before any parenting happens.
			if(UniqueObjectManager.CreatedObjects.Count > 4)
			{
				// The integer Random.Range excludes its upper bound, and the range starts at 1, so
				// the parent is never object 0 itself.
				UniqueObjectManager.CreatedObjects[0].transform.parent = UniqueObjectManager.CreatedObjects[UnityEngine.Random.Range(1, UniqueObjectManager.CreatedObjects.Count)].transform;
			}
			yield return new WaitForSeconds(runEverySeconds);
		}
	}
	
	public IEnumerator ScaleRoutine(float delaySeconds, float runEverySeconds)
	{
		yield return new WaitForSeconds(delaySeconds);
		while(true)
		{
			// insideUnitSphere gives components between -1 and 1, so the new scale can be negative
			// or near zero on any axis.
			UniqueObjectManager.SceneObjects[UnityEngine.Random.Range(0, UniqueObjectManager.SceneObjects.Length)].transform.localScale = UnityEngine.Random.insideUnitSphere;
			yield return new WaitForSeconds(runEverySeconds);
		}
	}
}
