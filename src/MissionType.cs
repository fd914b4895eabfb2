/// <summary>
/// Lists every mission kind, grouped by comments into progressive, single, daily and special ones,
/// with NoMoreMissions marking that none are left. Values are implicit and numbered from zero in
/// declaration order, so inserting a member shifts the number of every member after it.
/// </summary>
public enum MissionType 
{
	// Progressive
	CollectCoins,
	RunDistance,
	GainPoints,
	GainPointsWithMultiplier,
	Jumps,
	PlayGame,
	PickupWithMagnet,
	PickupWithCoinMultiplier,

	// Single
	DistanceWithoutPowerup,
	DistanceWithoutCoins,
	UseHelmet,
	PurchaseAndUseSuperBoost,
	PurchaseAnItem,
	GainRank,
	Revive,
	DoubleJump,
	PickUpPowerup,
	ChangeLanes,
	Slide,

	//Daily
	DailyTask,

	JumpSlide,
	SpendCoins,

	Crash,

	CollectLetters,
	UseSlides,
	RunAsSweetie,
	PickUpMagnet,

	// Special Missions
	CollectMysteryBoxes,

	PickupDoubleScore,
	PickupDoubleJump,

	BuyGiftBox,
	DieBefore100,
	GiftBoxCoins,
	JumpsRabbit,
	MultPowerUps,
	MagnetCoins,

	BeatFriendsScore,
	ShareOnFacebook,

	// Out Of Missions
	NoMoreMissions,
}
