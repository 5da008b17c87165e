/// <summary>
/// Six device screen kinds, named after iPhone and iPad models.
/// </summary>
public enum DeviceResolutionType
{
	Iphone,
	IphoneWide,
	Iphone6,
	Iphone6p,
	Ipad,
	IpadRetina
}
