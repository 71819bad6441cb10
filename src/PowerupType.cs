/*
 * Lists seven powerup kinds, the argument type of IPlayer's powerup methods.
 */
using UnityEngine;

public enum PowerupType 
{
    Magnet,
    SpeedBoost,
    Sack,
    Gem,
    Decal,
    Band,
    Nitro,
}
