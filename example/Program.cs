using System;
using System.Drawing;

namespace SatelliteOrbit {
	// Plays the plotting program's part: draws on a white Bitmap, then lets the user save it.
	class Program {

		/// <summary>
		/// The Save dialog opened by saveImageBPM needs a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() {
			Bitmap image = new Bitmap(200, 150);
			using (Graphics g = Graphics.FromImage(image)) {
				g.Clear(Color.White);
			}
			Draw draw = new Draw();
			draw.drawBox(5, 5, 189, 139, 0, Color.Black, ref image);
			// Arguments run x1, x2, y1, y2, so this joins (20,120) to (180,20).
			draw.drawLine(20, 180, 120, 20, 0, Color.Blue, ref image);
			draw.drawCircle(100, 70, 40, 1, Color.Red, ref image);
			for (int scale = 0; scale <= 3; ++scale) {
				draw.drawPoint(30 + 20*scale, 18, scale, Color.Green, ref image);
			}
			draw.drawString(20, 135, "1.5E+3 X=-0.25", 0, Color.Black, ref image);
			draw.saveImageBPM(image);
		}
	}
}
