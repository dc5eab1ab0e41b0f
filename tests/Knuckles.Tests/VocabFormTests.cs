/*
 * Checks the vocabulary editor's list files and the way a Word marks and places image cards. One
 * test saves a list and reads it back with the game's custom loader, and another opens a file
 * through the editor's menu. WithFile answers the editor's file dialog from a timer while the menu
 * handler waits on it, and Controls lists every nested control so the file name box can be found.
 */
namespace Knuckles.Tests
{
	using System.Collections;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using Xunit;

	public class VocabFormTests
	{
		[Fact]
		public void SavedListIsReadBackByTheGamesCustomLoader()
		{
			using (VocabForm form = new VocabForm())
			{
				ArrayList cards = (ArrayList)Priv.Get(form, "cards");
				cards.Clear();
				cards.Add(new Word("dog", new string[] { "Hund", "a,b" }, WordTyp.Noun, false));
				cards.Add(new Word("cat.gif", new string[] { "Katze" }, WordTyp.Noun, true));
				Priv.Set(form, "listName", "Animals");
				MemoryStream saved = new MemoryStream();
				Priv.Call(form, "SaveList", saved);
				string text = Encoding.UTF8.GetString(saved.ToArray());
				// The saved text holds the list name, then for each card its Lang1 (with | before
				// an image card), its type, and its Lang2 forms joined by a comma and a space,
				// with commas inside a form turned into dots.
				Assert.Equal("Animals\ndog\nNoun\nHund, a.b\n|cat.gif\nNoun\nKatze\n", text.Replace("\r", ""));

				// A new stream over the saved bytes starts reading at position 0.
				Priv.Call(typeof(GameContent), "InitialiseCustom", new MemoryStream(saved.ToArray()));
				Assert.Equal("dog", GameContent.Words[0].Lang1);
				Assert.Equal(new string[] { "Hund", "a.b" }, GameContent.Words[0].Lang2);
				Assert.True(GameContent.Words[1].ImageCard);
				Assert.Equal(WordTyp.Noun, GameContent.Words[1].Type);
			}
		}

		/// <summary>
		/// Runs a menu handler whose file dialog opens fileName: a timer puts the name in the
		/// dialog and presses its accept button, as a user does.
		/// </summary>
		private static void WithFile(string fileName, System.Action handler)
		{
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				// A Windows Forms timer ticks on the UI thread, and the open dialog's message loop
				// keeps it ticking while the handler waits.
				timer.Tick += delegate
				{
					// The first open form other than the editor that has an accept button is taken
					// as the dialog, and its name box is found by its starting text ChinaVocab01.
					foreach (Form form in Application.OpenForms)
						if (!(form is VocabForm) && form.AcceptButton != null)
						{
							foreach (Control c in Controls(form))
								if (c is ComboBox && c.Text == "ChinaVocab01")
									c.Text = fileName;
							form.AcceptButton.PerformClick();
							return;
						}
				};
				timer.Start();
				handler();
			}
		}

		private static ArrayList Controls(Control parent)
		{
			ArrayList all = new ArrayList();
			// Walks depth first, listing each control before its children, so controls inside
			// panels are found too.
			foreach (Control c in parent.Controls)
			{
				all.Add(c);
				all.AddRange(Controls(c));
			}
			return all;
		}

		[Fact]
		public void OpenedListShowsEachSelectedCard()
		{
			string path = Path.Combine(Path.GetTempPath(), "animals.clv");
			File.WriteAllText(path, "Animals\ndog\nNoun\nHund\n|cat.gif\nNoun\nKatze\nrun\nVerb\nlaufen\n");
			using (VocabForm form = new VocabForm())
			{
				form.Show();
				System.EventArgs none = System.EventArgs.Empty;
				WithFile(path, delegate { Priv.Call(form, "mnuOpen_Click", form, none); });
				// Opened again, the first card is already shown, so the selections below load
				// their cards only if the open turned card loading back on.
				WithFile(path, delegate { Priv.Call(form, "mnuOpen_Click", form, none); });
				ListBox cards = (ListBox)Priv.Get(form, "lbCards");
				Assert.Equal(3, cards.Items.Count);
				cards.SelectedIndex = 2;
				Assert.Equal("run", ((TextBox)Priv.Get(form, "txtCardName")).Text);
				cards.SelectedIndex = 1;
				Assert.True(((CheckBox)Priv.Get(form, "cbImageCard")).Checked);
				// Each row shows its 1-based number, its Lang1 and its type.
				Assert.Equal("2. cat.gif (Noun)", cards.Items[1]);
				form.ForcedClose = true;
			}
			File.Delete(path);
		}

		[Fact]
		public void ImageCardLineIsMarkedAndMissingPictureLooksUnderImages()
		{
			Word word = new Word("|C:\\pics\\cat.gif", new string[] { "Katze" }, WordTyp.Noun);
			Assert.True(word.ImageCard);
			Assert.Equal("Images\\cat.gif", word.Lang1);
			Assert.Equal("Images\\dog.gif", new Word("|dog.gif", new string[] { "Hund" }, WordTyp.Noun).Lang1);
			Assert.Equal("---", new Word("|---", new string[] { "x" }, WordTyp.Noun).Lang1);
			Word plain = new Word("dog", new string[] { "Hund" }, WordTyp.Noun);
			Assert.False(plain.ImageCard);
			Assert.Equal("dog", plain.Lang1);
		}
	}
}
