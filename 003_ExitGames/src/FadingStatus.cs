public enum FadingStatus
{
	FadeIn
}
