/*
 * Shows a small fixed dialog with a prompt, a text box, and OK and Cancel buttons, and keeps the
 * typed text only when OK is clicked. The OK click handler copies the text box into the input
 * field before the dialog closes. Input read after the dialog returns therefore holds either that
 * text or the starting empty value, which is also what closing by the title bar leaves.
 */
namespace Knuckles
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for one line of text. Input is the text typed, or "" when cancelled.
	/// </summary>
	public class InputForm : System.Windows.Forms.Form
	{
		private Label lblPrompt;
		private TextBox txtInput;
		private Button btnOK;
		private Button btnCancel;
		private string input = "";

		public InputForm(string prompt, string text, string title)
		{
			this.lblPrompt = new Label();
			this.txtInput = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.lblPrompt.Location = new Point(8, 8);
			this.lblPrompt.Size = new Size(276, 16);
			this.lblPrompt.Text = prompt;
			this.txtInput.Location = new Point(8, 28);
			this.txtInput.Size = new Size(276, 20);
			this.txtInput.Text = text;
			this.btnOK.Location = new Point(128, 56);
			this.btnOK.Text = "OK";
			// Setting DialogResult makes a click end the modal dialog, but the Click handler still
			// runs first, so the text is captured before the form closes.
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new Point(209, 56);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			// Enter clicks OK and Escape clicks Cancel, so the keyboard takes the same paths as
			// the buttons.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(292, 88);
			this.Controls.AddRange(new Control[] { this.lblPrompt, this.txtInput, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = title;
		}

		/// <summary>
		/// The text typed, or "" when the dialog was cancelled.
		/// </summary>
		public string Input
		{
			get { return input; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.input = this.txtInput.Text;
		}
	}
}
