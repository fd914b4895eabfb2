/*
 * Lists the power-up and pickup kinds a player can collect.
 */
using UnityEngine;
using System;


public enum PowerUpType
{
	Invincibility,
	Sprint,
	CoinMultiplier,
	Magnet,
	ScoreMultiplier,
	DailyTaskLetter,
	Random,
	MonthlyCollectable,
	MysteryBox,
    DoubleJump,
}
