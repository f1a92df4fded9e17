/*
 * Tests the Draw routines by drawing in red on small white bitmaps and reading single pixels back,
 * so each assertion names exact coordinates or an exact count of red pixels. blank makes every
 * canvas, and isSet and countSet do the reading. The two save tests first arm answerDialog, which
 * uses a WinForms timer and findButtons to fill in and press the real Save dialog, then call
 * saveImageBPM and look for the file on disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SatelliteOrbit {
	public class DrawTests {

		/// <summary>
		/// xUnit builds a new class instance for each test, so every test gets its own Draw.
		/// </summary>
		Draw draw = new Draw();

		static Bitmap blank(int width, int height) {
			// Starts all white, so any red pixel found later was drawn by the call under test.
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image)) {
				g.Clear(Color.White);
			}
			return image;
		}

		static bool isSet(Bitmap image, int x, int y) {
			// Compares ARGB values because Color equality also compares names, and GetPixel never
			// returns the named Color.Red.
			return image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();
		}

		static int countSet(Bitmap image) {
			int n = 0;
			for (int x = 0; x < image.Width; ++x) for (int y = 0; y < image.Height; ++y) {
				if (isSet(image, x, y)) ++n;
			}
			return n;
		}

		[Fact]
		public void drawPointColoursEachScaleShape() {
			Bitmap image = blank(60, 20);
			draw.drawPoint(5, 10, 0, Color.Red, ref image);
			draw.drawPoint(15, 10, 1, Color.Red, ref image);
			draw.drawPoint(25, 10, 2, Color.Red, ref image);
			draw.drawPoint(40, 10, 3, Color.Red, ref image);

			Assert.True(isSet(image, 5, 10));
			Assert.False(isSet(image, 6, 10));

			Assert.True(isSet(image, 14, 10) && isSet(image, 16, 10) && isSet(image, 15, 9) && isSet(image, 15, 11));
			Assert.False(isSet(image, 16, 11));

			Assert.True(isSet(image, 24, 9) && isSet(image, 26, 11));
			Assert.False(isSet(image, 27, 10));

			Assert.True(isSet(image, 43, 10) && isSet(image, 37, 10) && isSet(image, 40, 13) && isSet(image, 42, 12));
			Assert.False(isSet(image, 44, 10));
			Assert.False(isSet(image, 41, 12));

			// Expects scales 0 to 3 to cover 1, 5, 9 and 21 pixels, 36 in all. The x positions
			// keep the shapes apart, since any overlap would lower the count.
			Assert.Equal(1 + 5 + 9 + 21, countSet(image));
		}

		[Fact]
		public void drawingOffTheImageSkipsThePixels() {
			Bitmap image = blank(10, 10);
			draw.drawPoint(0, 0, 2, Color.Red, ref image);
			draw.drawPoint(-5, 20, 3, Color.Red, ref image);
			// From x -20 to 30 along y 5, so the test expects the row to be drawn from x 0 through
			// x 9.
			draw.drawLine(-20, 30, 5, 5, 1, Color.Red, ref image);
			draw.drawString(8, 3, "88", 1, Color.Red, ref image);

			// Passes only if every call above runs without an exception and the parts inside the
			// image still appear.
			Assert.True(isSet(image, 0, 0) && isSet(image, 1, 1));
			Assert.True(isSet(image, 0, 5) && isSet(image, 9, 5));
		}

		[Fact]
		public void drawCircleColoursTwentyPointsOnTheRadius() {
			Bitmap image = blank(100, 100);
			draw.drawCircle(50, 50, 20, 0, Color.Red, ref image);

			Assert.True(isSet(image, 70, 50) && isSet(image, 30, 50) && isSet(image, 50, 70) && isSet(image, 50, 30));
			Assert.False(isSet(image, 50, 50));
			// Twenty pixels in total, four of them at the compass points 20 pixels from the
			// centre.
			Assert.Equal(20, countSet(image));
		}

		[Fact]
		public void drawLineTakesBothXThenBothY() {
			Bitmap image = blank(40, 40);
			// The arguments are x1, x2, y1, y2: the line runs from (10,5) to (30,25), not to
			// (10,30).
			draw.drawLine(10, 30, 5, 25, 0, Color.Red, ref image);

			Assert.True(isSet(image, 10, 5) && isSet(image, 20, 15) && isSet(image, 30, 25));
			Assert.False(isSet(image, 10, 30));
			Assert.False(isSet(image, 20, 5));
		}

		[Fact]
		public void drawBoxColoursTheOutlineOnly() {
			Bitmap image = blank(40, 40);
			draw.drawBox(10, 10, 20, 15, 0, Color.Red, ref image);

			Assert.True(isSet(image, 10, 10) && isSet(image, 30, 10) && isSet(image, 10, 25) && isSet(image, 30, 25));
			Assert.True(isSet(image, 20, 10) && isSet(image, 20, 25) && isSet(image, 10, 17) && isSet(image, 30, 17));
			Assert.False(isSet(image, 20, 17));
			Assert.False(isSet(image, 31, 10));
			// The box spans (10,10) to (30,25). Each horizontal edge has 21 pixels. Each vertical
			// edge has 16, less the 2 corners already counted, which leaves 14.
			Assert.Equal(2 * 21 + 2 * 14, countSet(image));
		}

		[Fact]
		public void drawStringDrawsAGlyphFromTheLowerLeft() {
			Bitmap image = blank(20, 20);
			draw.drawString(5, 15, "7", 0, Color.Red, ref image);

			// The glyph cell is 5 pixels wide and 9 tall, x 5 to 9 and y 7 to 15, with the
			// lower-left corner at the given point.
			Assert.True(isSet(image, 5, 7) && isSet(image, 9, 7) && isSet(image, 5, 15));
			Assert.False(isSet(image, 5, 11));
		}

		[Fact]
		public void drawStringKeepsEachGlyphInsideItsCell() {
			foreach (char c in "0123456789.+-=ETXYZ") {
				Bitmap image = blank(20, 20);
				draw.drawString(5, 15, c.ToString(), 0, Color.Red, ref image);
				int all = countSet(image);
				int inside = 0;
				for (int x = 5; x <= 9; ++x) for (int y = 7; y <= 15; ++y) {
					if (isSet(image, x, y)) ++inside;
				}
				Assert.True(all > 0, "nothing drawn for " + c);
				Assert.True(all == inside, c + " drawn outside its cell");
			}
		}

		[Fact]
		public void drawStringAdvancesPerCharacterAndSkipsUnknownOnes() {
			Bitmap image = blank(40, 40);
			draw.drawString(2, 20, " -", 1, Color.Red, ref image);
			Assert.False(isSet(image, 11, 12));
			// The space draws nothing but still moves the dash along, so the dash starts at x 14.
			Assert.True(isSet(image, 14, 12) && isSet(image, 22, 12));
			Assert.False(isSet(image, 24, 12));

			image = blank(40, 40);
			draw.drawString(2, 20, "a-", 0, Color.Red, ref image);
			// The unknown 'a' draws nothing and takes no cell, so the 5-pixel dash begins at x 2.
			Assert.True(isSet(image, 2, 16) && isSet(image, 6, 16));
			Assert.Equal(5, countSet(image));
		}

		// Answers the real Save dialog: once it is open, types into its File name box and clicks a button.
		static void answerDialog(string fileName, string button) {
			// Checks every 200 ms until a form is open. It must be armed before the save call, so
			// that it is already running when the dialog appears.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate {
				if (Application.OpenForms.Count == 0) return;
				timer.Stop();
				// Takes the most recently opened form as the dialog. Its focused control is taken
				// to be the File name box.
				Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
				dialog.ActiveControl.Text = fileName;
				foreach (Button b in findButtons(dialog)) {
					if (b.Text == button) b.PerformClick();
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Walks depth first, so buttons nested inside panels are found as well.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Button> findButtons(Control parent) {
			foreach (Control c in parent.Controls) {
				if (c is Button) yield return (Button)c;
				foreach (Button b in findButtons(c)) yield return b;
			}
		}

		[Fact]
		public void saveImageBPMWritesTheChosenBmpFile() {
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
			Bitmap image = blank(20, 20);
			draw.drawPoint(5, 5, 0, Color.Red, ref image);
			answerDialog(path, "Save");
			draw.saveImageBPM(image);

			byte[] bytes = File.ReadAllBytes(path);
			// Every BMP file begins with the two bytes "BM".
			Assert.Equal("BM", "" + (char)bytes[0] + (char)bytes[1]);
			using (Bitmap saved = new Bitmap(path)) {
				Assert.True(isSet(saved, 5, 5));
				Assert.False(isSet(saved, 6, 5));
			}
			File.Delete(path);
		}

		[Fact]
		public void saveImageBPMWritesNothingWhenCancelled() {
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
			answerDialog(path, "Cancel");
			draw.saveImageBPM(blank(20, 20));

			// A cancelled dialog must leave the chosen path uncreated.
			Assert.False(File.Exists(path));
		}
	}
}
