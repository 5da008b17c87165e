// The weapon the store's camera shows.
public enum CameraTargets
{
	Gun,
	Sniper,
	Launcher
}
