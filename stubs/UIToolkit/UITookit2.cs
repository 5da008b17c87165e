// Stand-in of the UIToolkit UI library: the namespace UITookit2 that EditName and DoctorLanlerio import. They use
// nothing from it by name; the class only makes the namespace exist.
namespace UITookit2
{
	public static class UITookit2Namespace
	{
	}
}
