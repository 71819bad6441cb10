/*
 * Spawns the selected character when GameCore raises its start event. The name in
 * GameCore.PlayerData.CharacterSelected picks one of five prefab fields, which is created at this
 * spawner's position with no rotation and parented to the spawner's parent. Names are matched
 * exactly, so any other non-empty string spawns nothing, and every raise of the event spawns
 * another character.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{

    public GameObject Binay;
    public GameObject Roxas;
    public GameObject Poe;
    public GameObject Miriam;
    public GameObject Bayaw;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so a destroyed spawner is not called.
        GameCore.OnIsGameStartChanged += HandleOnIsGameStartChanged;        
    }

    private void OnDestroy()
    {
        GameCore.OnIsGameStartChanged -= HandleOnIsGameStartChanged;
    }

    /// <summary>
    /// Spawns the chosen racer when the game starts.
    /// </summary>
    void HandleOnIsGameStartChanged()
    {
        SpawnCharacter();
    }

    void SpawnCharacter()
    {
        // An empty selection spawns Bayaw.
        if (GameCore.PlayerData.CharacterSelected == string.Empty)
        {
            GameObject temp = (GameObject)Instantiate(Bayaw, transform.position, Quaternion.identity);
            // Parenting to transform.parent makes the character a sibling of the spawner rather
            // than its child.
            temp.transform.parent = transform.parent;
        }
        else if (GameCore.PlayerData.CharacterSelected == "Binay")
        {
            GameObject temp = (GameObject)Instantiate(Binay, transform.position, Quaternion.identity);
            temp.transform.parent = transform.parent;
        }
        else if (GameCore.PlayerData.CharacterSelected == "Roxas")
        {
            GameObject temp = (GameObject)Instantiate(Roxas, transform.position, Quaternion.identity);
            temp.transform.parent = transform.parent;
        }
        else if (GameCore.PlayerData.CharacterSelected == "Poe")
        {
            GameObject temp = (GameObject)Instantiate(Poe, transform.position, Quaternion.identity);
            temp.transform.parent = transform.parent;
        }
        else if (GameCore.PlayerData.CharacterSelected == "Miriam")
        {
            GameObject temp = (GameObject)Instantiate(Miriam, transform.position, Quaternion.identity);
            temp.transform.parent = transform.parent;
        }
        else if (GameCore.PlayerData.CharacterSelected == "Bayaw")
        {
            GameObject temp = (GameObject)Instantiate(Bayaw, transform.position, Quaternion.identity);
            temp.transform.parent = transform.parent;
        }
    }
}
