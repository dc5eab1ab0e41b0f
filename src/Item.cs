namespace Knuckles
{
	/// <summary>
	/// An article the player can buy and use.
	/// </summary>
	public class Item
	{
		public string Name;
		public string Description;
		public int Cost;

		public Item(string name, string description, int cost)
		{
			this.Name = name;
			this.Description = description;
			this.Cost = cost;
		}
	}
}
