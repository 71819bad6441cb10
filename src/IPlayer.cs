/*
 * Defines the player profile contract: coins, gems and selected character with change events,
 * score and play counts, powerup and mission JSON data, and calls to upgrade powerups and mark
 * missions finished.
 */
using UnityEngine;
using System;

public interface IPlayer 
{
    event Action OnCoinChanged;
    event Action OnGemChanged;
    event Action OnCharacterChanged;
    
    int Coin { get; set; }
    int Gem { get; set; }
    string CharacterSelected { get; set; }
    int BestScore { get; set; }
    int GamesPlayed { get; set; }
    
    JSONObject PowerupData { get; }
    JSONObject MissionData { get; }
    
    void BuyPowerUpUpgrade(PowerupType powerupType, int level);
    int GetPowerupLevel(PowerupType powerupType);
    void AddFinishedMission(int missionNumber, int missionSet);
    bool IsMissionDataFinished(int missionNumber, int missionSet);
}
