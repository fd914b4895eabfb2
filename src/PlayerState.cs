/*
 * Lists the player's states, from dead through running and boosts.
 */
using UnityEngine;



public enum PlayerState
{
	Dead,
	Running,
    DeathRocket,
    SuperBoost
}
