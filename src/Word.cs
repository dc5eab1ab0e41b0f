/*
 * Stores a vocabulary entry: one text, several translations and a type. A leading '|' marks an
 * image card, whose path is redirected into an Images folder when the file is not found.
 */
namespace Knuckles
{
	using System.IO;

	/// <summary>
	/// Summary description for Word.
	/// </summary>
	public class Word
	{
		public string Lang1;
		public string[] Lang2;
		public WordTyp Type;
		public bool ImageCard;

		public Word(string lang1, string[] lang2, WordTyp type)
		{
			// An empty lang1 throws here, because index 0 does not exist.
			if(lang1[0] == '|')
			{
				this.ImageCard = true;
				this.Lang1 = lang1.Remove(0, 1);
				if(this.Lang1 != "---" && !File.Exists(this.Lang1))
				{
					int pos;
					if((pos = this.Lang1.LastIndexOf('\\')) >= 0)
					{
						// Substring keeps the backslash, so a missing "C:\pics\cat.gif" becomes
						// "Images\cat.gif".
						this.Lang1 = "Images" + this.Lang1.Substring(pos);
					}
					else
					{
						this.Lang1 = "Images\\" + this.Lang1;
					}
				}
			}
			else
			{
				this.ImageCard = false;
				this.Lang1 = lang1;
			}
			this.Lang2 = lang2;
			this.Type = type;
		}

		/// <summary>
		/// Stores the values as given, without the '|' parsing or path redirection.
		/// </summary>
		public Word(string lang1, string[] lang2, WordTyp type, bool imageCard)
		{
			this.Lang1 = lang1;
			this.Lang2 = lang2;
			this.Type = type;
			this.ImageCard = imageCard;
		}
	}
}
