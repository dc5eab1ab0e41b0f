using System.Drawing;
using System.Drawing.Imaging;

namespace Knuckles
{
    public partial class GameMap
    {
        /// <summary>
        /// Encord the spesific layout of a scene
        /// </summary>
        public int[,] Map;

        // Stats the dimensions of Map
        private int width;
        private int height;

        // No of current map
        private int mapNo;

        // Back ground bitmap
        private Bitmap background;

        /// <summary>
        /// Creates the Map.
        /// </summary>
        /// <param name="mapNo">No of the map to be constructed.</param>
        public GameMap(int mapNo, int screenWidth, int screenHeight)
        {
            this.mapNo = mapNo;
            Map = OriginalMap(mapNo);
            // Map is indexed [row, column]: dimension 0 is the height and dimension 1 the width,
            // so a 3-by-5 grid gives height 3 and width 5.
            height = Map.GetLength(0);
            width = Map.GetLength(1);

            // Back ground imaging.
            Bitmap buffer = new Bitmap(screenWidth, screenHeight, PixelFormat.Format32bppPArgb);
            string src = OriginalBG(mapNo);
            using (Graphics g = Graphics.FromImage(buffer))
            {
                // A null source means the level has no background, so it is painted black.
                if (src != null)
                {
                    // The frame is stretched to fill the whole screen size, whatever its own
                    // dimensions.
                    using (Bitmap frame = LoadFrame(src))
                        g.DrawImage(frame, 0, 0, screenWidth, screenHeight);
                    if (mapNo == 72)
                    {
                        // Tint the whole screen red.
                        SolidBrush cover = new SolidBrush(Color.FromArgb(150, Color.Red));
                        // Alpha 150 of 255 blends the red over the frame drawn above, leaving it
                        // partly visible.
                        g.FillRectangle(cover, 0, 0, buffer.Width, buffer.Height);
                        cover.Dispose();
                    }
                }
                else g.FillRectangle(Brushes.Black, 0, 0, buffer.Width, buffer.Height);
            }
            background = buffer;

        }
    }
}
