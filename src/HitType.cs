// The kind of surface a shot hit; BulletMarks picks the mark's UV cell by it.
public enum HitType
{
	CONCRETE,
	WOOD,
	METAL,
	OLD_METAL,
	GLASS,
	GENERIC
}
