/// <summary>
/// Chooses which axle jCar powers: front pair, back pair, or all four.
/// </summary>
public enum JWheelDrive
	{
		Front,
		Back,
		All
	}
