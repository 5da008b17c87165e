/// <summary>
/// Fifteen values, NetworkError (0) through InfoPopup (14), numbered in declaration order.
/// </summary>
public enum NotificationScreenTypes
{
	NetworkError,
	Gamecenter,
	LoginWindow,
	feedBackWindow,
	UpgradeCompleteScreen,
	UpgradeScreen,
	EnergyScreen,
	ConfirmPopup,
	Button,
	ratePopup,
	inGameInAppPop,
	WeekendRewardPopup,
	RewardingVideoPopup,
	RewardPopup,
	InfoPopup
}
