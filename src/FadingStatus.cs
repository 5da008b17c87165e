/// <summary>
/// An enum with a single value, FadeIn, which is also its default 0.
/// </summary>
public enum FadingStatus
{
	FadeIn
}
