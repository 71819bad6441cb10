/*
 * Button handlers for character selection: each btn method writes one fixed name string into both
 * GameCore.PlayerData.CharacterSelected and DataHolder.CharacterSelected, so the two stores always
 * hold the same choice. Start sets IsGameStart only when a restart is flagged and otherwise leaves
 * it unchanged.
 */
using UnityEngine;

public class CharacterButtons : MonoBehaviour
{
    public GameObject MainMenuButton;

    void Start()
    {
        if (GameCore.IsGameRestarted)
        {
            GameCore.IsGameStart = true;
        }
    }

    public void btnRoxas()
    {
        GameCore.PlayerData.CharacterSelected = "Roxas";
        DataHolder.CharacterSelected = "Roxas";
    }

    public void btnPoe()
    {
        GameCore.PlayerData.CharacterSelected = "Poe";
        DataHolder.CharacterSelected = "Poe";
    }

    public void btnMiriam()
    {
        GameCore.PlayerData.CharacterSelected = "Miriam";
        DataHolder.CharacterSelected = "Miriam";
    }

    public void btnBinay()
    {
        GameCore.PlayerData.CharacterSelected = "Binay";
        DataHolder.CharacterSelected = "Binay";
    }

    public void btnBayaw()
    {
        GameCore.PlayerData.CharacterSelected = "Bayaw";
        DataHolder.CharacterSelected = "Bayaw";
    }

    public void btnDuterte()
    {
        GameCore.PlayerData.CharacterSelected = "Duterte";
        DataHolder.CharacterSelected = "Duterte";
    }
}
