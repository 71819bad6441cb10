/*
 * Fills a pool at Awake: each Objects entry yields size inactive copies of its prefab, named
 * NameOfObject and parented here, where ItemGrabber finds them by name.
 */
using System.Collections.Generic;
using UnityEngine;


    [System.Serializable]
    public class Objects
    {
        public string NameOfObject;
        public GameObject ObjectPrefab;
        public int size;
    }

public class ObjectsPool : MonoBehaviour
{

    public static ObjectsPool get;

    public List<Objects> myObjects;

    List<GameObject> Items;

    void Awake()
    {
        get = this;
        Items = new List<GameObject>();

        for(int i = 0; i<myObjects.Count; i++)
        {
            for (int x = 0; x<myObjects[i].size; x++)
            {
                GameObject tmp = Instantiate(myObjects[i].ObjectPrefab);
                tmp.SetActive(false);
                // Replaces the "(Clone)" suffix Instantiate adds, because lookups compare against
                // this exact name, lowercased.
                tmp.name = myObjects[i].NameOfObject;
                Items.Add(tmp);
                tmp.transform.parent = transform;
            }
        }
    }

}
