/*
 * Lets the player pick the language for a new game and, for Japanese only, say whether all kana
 * are already known. The list box rows and the languages array line up by index, and Selection
 * maps the highlighted row to its language. However the form closes, the closing handler writes
 * the kana choice into the static GameContent.JapaneseType.
 */
namespace Knuckles
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The new-game dialog: which language to learn. Closing the window keeps the highlighted
	/// choice.
	/// </summary>
	public class SelectLanguage : System.Windows.Forms.Form
	{
		private ListBox lbLanguages;
		private CheckBox cbKnowAllKana;
		private Button btnOK;
		/// <summary>
		/// Must stay in the same order as the five list box rows added below, since Selection
		/// indexes this array with the row number.
		/// </summary>
		private Game.Lang[] languages = { Game.Lang.Japanese, Game.Lang.JapaneseVocab, Game.Lang.Indonesian, Game.Lang.German, Game.Lang.Custom };

		public SelectLanguage()
		{
			this.lbLanguages = new ListBox();
			this.cbKnowAllKana = new CheckBox();
			this.btnOK = new Button();
			this.lbLanguages.Location = new Point(8, 8);
			this.lbLanguages.Size = new Size(276, 82);
			this.lbLanguages.Items.AddRange(new object[] { "Japanese (kana and kanji)", "Japanese vocabulary", "Indonesian", "German", "My own vocabulary list (.clv)" });
			this.lbLanguages.SelectedIndex = 0;
			// The handler is attached after row 0 is selected, so it does not run for that first
			// selection; the check box starts enabled, which matches Japanese at row 0.
			this.lbLanguages.SelectedIndexChanged += new EventHandler(this.lbLanguages_SelectedIndexChanged);
			this.cbKnowAllKana.Location = new Point(8, 96);
			this.cbKnowAllKana.Size = new Size(276, 20);
			this.cbKnowAllKana.Text = "I already know all the kana";
			this.btnOK.Location = new Point(209, 122);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(292, 154);
			this.Controls.AddRange(new Control[] { this.lbLanguages, this.cbKnowAllKana, this.btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "New Game - Select Language";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectLanguage_Closing);
		}

		/// <summary>
		/// The chosen language.
		/// </summary>
		public Game.Lang Selection
		{
			get { return languages[lbLanguages.SelectedIndex]; }
		}

		private void lbLanguages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.cbKnowAllKana.Enabled = (this.Selection == Game.Lang.Japanese);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void SelectLanguage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any other language, or an unchecked box, sets the value to Clueless, so a value left
			// in the static field from before does not carry over.
			if (this.Selection == Game.Lang.Japanese && this.cbKnowAllKana.Checked)
				GameContent.JapaneseType = GameContent.JapaneseTyp.KnowAllKana;
			else
				GameContent.JapaneseType = GameContent.JapaneseTyp.Clueless;
		}
	}
}
