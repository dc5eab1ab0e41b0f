/*
 * Shows the title menu and runs the game, a saved game or the vocabulary editor as a modal form in
 * its place. Each button handler builds a fresh form and hands it to ShowModal. ShowModal hides
 * the title, blocks until that form closes, disposes it and shows the title again. Exit closes the
 * title, which ends Application.Run in Main.
 */
namespace Knuckles
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The title screen the program opens on; closing the game or the editor returns here.
	/// </summary>
	public class TitleScreen : System.Windows.Forms.Form
	{
		private Button btnNewGame;
		private Button btnContinue;
		private Button btnVocabEditor;
		private Button btnExit;

		public TitleScreen()
		{
			this.btnNewGame = new Button();
			this.btnContinue = new Button();
			this.btnVocabEditor = new Button();
			this.btnExit = new Button();
			Button[] buttons = { this.btnNewGame, this.btnContinue, this.btnVocabEditor, this.btnExit };
			string[] texts = { "New Game", "Continue", "Vocabulary Editor", "Exit" };
			for (int i = 0; i < buttons.Length; i++)
			{
				// Each button sits 36 pixels below the last, with tops at 16, 52, 88 and 124, so
				// the last one ends at 152 within the 168-pixel client height.
				buttons[i].Location = new Point(40, 16 + i * 36);
				buttons[i].Size = new Size(160, 28);
				buttons[i].Text = texts[i];
			}
			this.btnNewGame.Click += new EventHandler(this.btnNewGame_Click);
			this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
			this.btnVocabEditor.Click += new EventHandler(this.btnVocabEditor_Click);
			this.btnExit.Click += new EventHandler(this.btnExit_Click);
			this.ClientSize = new Size(240, 168);
			this.Controls.AddRange(buttons);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Knuckles in China Land";
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new TitleScreen());
		}

		/// <summary>
		/// Hides the title while the form runs, and shows it again when the form closes.
		/// </summary>
		private void ShowModal(Form form)
		{
			this.Hide();
			form.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// before the title comes back.
			form.Dispose();
			this.Show();
		}

		private void btnNewGame_Click(object sender, System.EventArgs e)
		{
			this.ShowModal(new Game(Game.WorldSta.NewGame));
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			this.ShowModal(new Game(Game.WorldSta.FromSave));
		}

		private void btnVocabEditor_Click(object sender, System.EventArgs e)
		{
			this.ShowModal(new VocabForm());
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
