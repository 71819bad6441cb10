using UnityEngine;

/// <summary>
/// Holds pooled pieces as children. Each spawn takes an inactive child, places it PieceLength
/// along z past the last piece placed and activates it, so the spawn points inside it fire.
/// </summary>
public class PiecePooling : MonoBehaviour
{
    public float PieceLength = 100f;
    private float lastZ;

    protected virtual void Awake()
    {
        // The pieces laid out in the scene count as placed; the farthest one is the last.
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf && child.position.z > lastZ)
                lastZ = child.position.z;
        }
    }

    protected void SpawnPiece()
    {
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
            {
                lastZ += PieceLength;
                child.position = new Vector3(child.position.x, child.position.y, lastZ);
                Restore(child);
                child.gameObject.SetActive(true);
                return;
            }
        }
    }

    /// <summary>
    /// Switches on again what a pass switched off inside a piece, so it comes back whole.
    /// </summary>
    static void Restore(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (child.GetComponent<DisableOnPass>() != null || child.GetComponent<ObjectDeactivator>() != null)
                child.gameObject.SetActive(true);
            if (child.GetComponent<DisableParentOnPass>() != null)
                parent.gameObject.SetActive(true);
            Restore(child);
        }
    }
}
