namespace Knuckles
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Puts finished frames on the game's form.
	/// </summary>
	public class GraphicsHandler
	{
		private Form form;

		public GraphicsHandler(Form form)
		{
			this.form = form;
		}

		/// <summary>
		/// Draws the frame scaled over the form's whole client area.
		/// </summary>
		public void Flip(Bitmap frame)
		{
			using (Graphics g = form.CreateGraphics())
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(frame, form.ClientRectangle);
			}
		}
	}
}
