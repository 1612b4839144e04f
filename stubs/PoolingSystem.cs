// Small replacement for the outside object-pooling script (not its code), written from its caller:
// InstantiateAPS hands back an inactive pooled copy of the named prefab, or makes a new one.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
    public static PoolingSystem Instance;
    public GameObject[] Prefabs;
    readonly List<GameObject> pooled = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject InstantiateAPS(string itemName, Vector3 itemPosition, Quaternion itemRotation)
    {
        GameObject item = pooled.FirstOrDefault(p => p && !p.activeSelf && p.name == itemName);
        if (item == null)
        {
            item = Instantiate(Prefabs.First(p => p.name == itemName));
            item.name = itemName;
            pooled.Add(item);
        }
        item.transform.position = itemPosition;
        item.transform.rotation = itemRotation;
        item.SetActive(true);
        return item;
    }
}
