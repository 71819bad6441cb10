/*
 * Each time the object is enabled, its renderer gets a randomly picked entry from Materials.
 */
using UnityEngine;

public class MaterialRandomizer : MonoBehaviour
{
    public Material[] Materials;

    private void OnEnable()
    {
        GetComponent<Renderer>().material = Materials[Random.Range(0, Materials.Length)];
    }
}
