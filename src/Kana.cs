/*
 * Pairs a kana's appearance with its reading. A static helper loads an embedded GIF resource and
 * makes its background transparent.
 */
namespace Knuckles
{
	/// <summary>
	/// Summary description for Kana.
	/// </summary>
	public class Kana
	{
		public string Appearance;
		public string Reading;

		public Kana(string appearance, string reading)
		{
			this.Appearance = appearance;
			this.Reading = reading;
		}

		public static System.Drawing.Bitmap LoadKanaTransparent(string filename)
		{
			System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(typeof(Kana).Assembly.GetManifestResourceStream("Knuckles." + filename + ".gif"));
			// The top-left pixel's colour is treated as the background and cleared.
			bmp.MakeTransparent(bmp.GetPixel(0,0));
			return bmp;
		}
	}
}
