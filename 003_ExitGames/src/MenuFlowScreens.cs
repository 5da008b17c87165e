public enum MenuFlowScreens
{
	None,
	BioMenu,
	MapSelection,
	LevelSelection,
	ArenaSelector,
	SquadSelector,
	EquippedItems,
	Upgrade,
	Store,
	InAppPurchase,
	Profile,
	LeaderBoard,
	FacebookMain,
	MultiplayerModeSelection
}
