/*
 * Implements IPlayer by storing the player's currencies, selected character, scores, and JSON
 * power-up and mission records in PlayerPrefs, saving after each write. The coin, gem and
 * character setters raise change events. The getters read PlayerPrefs again each time, so the
 * backing fields only hold the last value read or written. The power-up and mission JSON is loaded
 * once in the constructor, edited in memory, and written back whole.
 */
using System;
using UnityEngine;

public class Player : IPlayer
{
    public event Action OnCoinChanged;
    public event Action OnGemChanged;
    public event Action OnCharacterChanged;

    private int coin;
    private int gem;
    private string characterSelected;
    private int bestScore;
    private int gamesPlayed;

    private JSONObject powerupData;
    private JSONObject missionData;

    public Player()
    {
        // An empty string is the default when nothing is stored. BuyPowerUpUpgrade and the mission
        // methods edit and save these in-memory copies.
        powerupData = new JSONObject(PlayerPrefs.GetString("PowerupData", string.Empty));
        missionData = new JSONObject(PlayerPrefs.GetString("MissionData", string.Empty));
    }

    public int Coin
    {
        get
        {
            return PlayerPrefs.GetInt("Coin", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Coin", value);
            PlayerPrefs.Save();

            if (OnCoinChanged != null)
            {
                OnCoinChanged();
            }
        }
    }

    public int Gem
    {
        get
        {
            return PlayerPrefs.GetInt("Gem", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Gem", value);
            PlayerPrefs.Save();

            if (OnGemChanged != null)
            {
                OnGemChanged();
            }
        }
    }

    public string CharacterSelected
    {
        get
        {
            characterSelected = PlayerPrefs.GetString("CharacterSelected", "Bayaw");
            return characterSelected;
        }
        set
        {
            characterSelected = value;
            PlayerPrefs.SetString("CharacterSelected", characterSelected);
            PlayerPrefs.Save();

            if (OnCharacterChanged != null)
            {
                OnCharacterChanged();
            }
        }
    }

    public int BestScore
    {
        get
        {
            bestScore = PlayerPrefs.GetInt("BestScore");
            return bestScore;
        }
        set
        {
            bestScore = value;
            // Only a higher score is saved. With 120 stored, setting 90 leaves 120, while setting
            // 150 saves 150.
            if (bestScore > PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", bestScore);
                PlayerPrefs.Save();
            }
        }
    }

    public int GamesPlayed
    {
        get
        {
            gamesPlayed = PlayerPrefs.GetInt("gamesPlayed");
            return gamesPlayed;
        }
        set
        {
            gamesPlayed = value;
            PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
            PlayerPrefs.Save();
        }
    }

    public JSONObject PowerupData
    {
        get
        {
            // Each get parses a fresh object, so changes made to the returned object are not
            // written back.
            return new JSONObject(PlayerPrefs.GetString("PowerupData", string.Empty));
        }
    }

    public JSONObject MissionData
    {
        get
        {
            return new JSONObject(PlayerPrefs.GetString("MissionData", string.Empty));
        }
    }

    public void BuyPowerUpUpgrade(PowerupType powerupType, int level)
    {
        if (!powerupData.HasField(string.Format("{0}", powerupType)))
        {
            // AddField is used for a new key and SetField for an existing one, so each power-up
            // type holds a single level entry named by its enum text.
            powerupData.AddField(string.Format("{0}", powerupType), level);
        }
        else
        {
            powerupData.SetField(string.Format("{0}", powerupType), level);
        }

        PlayerPrefs.SetString("PowerupData", powerupData.ToString());
        PlayerPrefs.Save();
    }

    public int GetPowerupLevel(PowerupType powerupType)
    {
        JSONObject data = PowerupData[string.Format("{0}", powerupType)];

        if (data == null)
        {
            // A missing key reads as level 0.
            return 0;
        }

        return (int)data.n;
    }

    public void AddFinishedMission(int missionNumber, int missionSet)
    {
        // Example: number 2 and set 3 give the key Mission2_3. If the key is already present it is
        // left alone and nothing is saved.
        if (!missionData.HasField(string.Format("Mission{0}_{1}", missionNumber, missionSet)))
        {
            missionData.AddField(string.Format("Mission{0}_{1}", missionNumber, missionSet), true);
            PlayerPrefs.SetString("MissionData", missionData.ToString());
            PlayerPrefs.Save();
        }
    }

    public bool IsMissionDataFinished(int missionNumber, int missionSet)
    {
        // Checks the in-memory copy that was loaded in the constructor and updated by
        // AddFinishedMission, not PlayerPrefs.
        return missionData.HasField(string.Format("Mission{0}_{1}", missionNumber, missionSet));
    }
}
