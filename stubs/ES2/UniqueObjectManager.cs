// Stand-in for UniqueObjectManager from Easy Save 2's examples: a component holding the prefabs and
// scene objects, and a list of the copies made from the prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UniqueObjectManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] prefabs = new GameObject[0];

    [SerializeField]
    private GameObject[] sceneObjects = new GameObject[0];

    public static GameObject[] Prefabs = new GameObject[0];
    public static GameObject[] SceneObjects = new GameObject[0];
    public static List<GameObject> CreatedObjects = new List<GameObject>();

    private void Awake()
    {
        Prefabs = prefabs;
        SceneObjects = sceneObjects;
        CreatedObjects = new List<GameObject>();
    }

    /// <summary>A copy of the prefab of that name, placed and listed.</summary>
    public static GameObject InstantiatePrefab(string prefabName, Vector3 position, Quaternion rotation)
    {
        var prefab = Prefabs.FirstOrDefault(p => p.name == prefabName);
        if (prefab == null)
        {
            throw new ArgumentException("No prefab is named " + prefabName + ".");
        }
        var copy = Instantiate(prefab, position, rotation);
        CreatedObjects.Add(copy);
        return copy;
    }

    /// <summary>Destroys the object; it and its children leave the list.</summary>
    public static void DestroyObject(GameObject obj)
    {
        Unlist(obj.transform);
        Destroy(obj);
    }

    private static void Unlist(Transform t)
    {
        CreatedObjects.Remove(t.gameObject);
        for (int i = 0; i < t.childCount; i++)
        {
            Unlist(t.GetChild(i));
        }
    }
}
