namespace Knuckles
{
	/// <summary>
	/// The maps that start cut scenes, each equal to its map number.
	/// </summary>
	public enum Maps { Map08 = 8, Map28 = 28, Map29 = 29, Map49 = 49, Map51 = 51, Map69 = 69, Map72 = 72 };
}
