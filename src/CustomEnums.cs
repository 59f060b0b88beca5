/// <summary>
/// The enums shared by the planets, ships and menus.
/// </summary>
public static class CustomEnums
{
	//In the order of PlanetManager's array_planets
	public enum PlanetType
	{
		RING,
		SMOOTH_BLEND,
		TWO_COLOR,
		THREE_COLOR_BLEND
	}

	public enum ShipID
	{
		SHIP_1,
		SHIP_2,
		SHIP_3,
		SHIP_4,
		SHIP_5,
		SHIP_6
	}

	public enum ProjectileType
	{
		PROJECTILE_1,
		PROJECTILE_2,
		PROJECTILE_3
	}

	//NONE when no swipe ended this frame
	public enum SwipedDirection
	{
		NONE,
		LEFT,
		RIGHT,
		UP,
		DOWN
	}
}
