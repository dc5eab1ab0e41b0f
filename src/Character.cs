/*
 * Holds one character's appearance, core meanings and on and kun readings, with flags recording
 * whether each reading array was supplied. A static helper loads an embedded GIF resource and
 * makes its background transparent.
 */
namespace Knuckles
{
	/// <summary>
	/// Summary description for Character.
	/// </summary>
	public class Character
	{
		public string Appearance;

		public string[] CoreMeanings;
		
		public string[] OnReadings;
		public string[] KunReadings;

		public bool HasOnReadings;
		public bool HasKunReadings;

		public Character(string appearance, string[] coreMeanings, string[] onReadings, string[] kunReadings)
		{
			this.Appearance = appearance;
			this.CoreMeanings = coreMeanings;
			this.OnReadings = onReadings;
			// Only a null check sets the flag, so an empty array still counts as having readings.
			this.HasOnReadings = (this.OnReadings != null);
			this.KunReadings = kunReadings;
			this.HasKunReadings = (this.KunReadings != null);
		}

		public static System.Drawing.Bitmap LoadCharacterTransparent(string filename)
		{
			// For filename "ka" the resource name is "Knuckles.ka.gif".
			System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(typeof(Character).Assembly.GetManifestResourceStream("Knuckles." + filename + ".gif"));
			// Every pixel whose colour matches the top-left pixel becomes transparent.
			bmp.MakeTransparent(bmp.GetPixel(0, 0));
			return bmp;
		}
	}
}
