/*
 * Rasterises simple shapes and a small vector font onto a Bitmap by setting single pixels, and
 * saves an image as a bitmap file through a save dialog. Every drawing method ends in drawPoint,
 * which stamps a brush whose size depends on scale and quietly skips pixels that fall outside the
 * image. drawCircle, drawLine and drawBox place brush stamps along a shape. drawString builds each
 * supported character from drawLine, drawCircle and drawPoint calls, moving a pen position to the
 * right after each character.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace SatelliteOrbit {
	public class Draw { 

		/// <summary>
		/// Stamps one brush mark centred on (x, y). Each SetPixel is wrapped in an empty catch, so
		/// coordinates outside the bitmap are dropped and shapes near the edge are clipped rather
		/// than stopping the drawing. A negative scale matches no branch, so only the centre pixel
		/// from the first call is drawn.
		/// </summary>
		public void drawPoint(int x, int y, int scale, Color color, ref Bitmap image) {

			// The centre pixel is set before the scale test, so the scale 0 and 1 branches set it
			// a second time.
			try
			{
				image.SetPixel(x, y, color);
			}
			catch{}
			if (scale == 0){
				try
				{
					image.SetPixel(x, y, color);
                }
                catch{}
			}
			else if (scale == 1){
				// Scale 1 draws a five-pixel plus shape. All five calls share one try, so if the
				// first out-of-range pixel throws, the plus pixels after it are skipped as well.
				try{
					image.SetPixel(x, y, color);
					image.SetPixel(x+1, y, color);
					image.SetPixel(x-1, y, color);
					image.SetPixel(x, y+1, color);
					image.SetPixel(x, y-1, color);
                }
                catch{}
			}
			else if (scale == 2){//3x3 tiles
				// Each pixel has its own try, so a 3x3 square that runs past the edge still draws
				// the part inside the image.
				for (int i=-1; i<=1; ++i) for (int j=-1; j<=1; ++j) {
					try
					{
						image.SetPixel(x + i, y + j, color);
                    }
                    catch{}
				}
			}
			else if (scale > 2){
				// For scale above 2, angles are whole multiples of 45 degrees, so the d loop keeps
				// returning to the same eight directions. The result is an eight-spoke star of
				// radius scale, not a filled disc. For scale 3 the loops run r = 1..3 and d =
				// 0..16, which sets the 8 spokes at radii 1, 2 and 3.
				for (int r=1; r<=scale; ++r) for (int d=0; d<=(scale-1)*8; ++d) {
					double angle = d*Math.PI/4.0;
					int dx = Convert.ToInt32(r*Math.Cos(angle));
					int dy = Convert.ToInt32(r*Math.Sin(angle));
					try
					{
						image.SetPixel(x + dx, y + dy, color);
                    }
                    catch{}
				}
			}
            
        }

        /// <summary>
        /// Approximates a circle with 20 brush stamps placed 18 degrees apart, so large radii give
        /// a dotted outline. Positive sine moves down in bitmap coordinates, and rounding uses
        /// Convert.ToInt32, which rounds halves to even. Example: radius 4 at i = 5 gives dx = 0
        /// and dy = 4.
        /// </summary>
        public void drawCircle(int x, int y, int radius, int scale, Color color, ref Bitmap image) {
            for (int i = 0; i < 20; ++i) {
                double angle = i*Math.PI/10.0;
                int dx = Convert.ToInt32(radius*Math.Cos(angle));
                int dy = Convert.ToInt32(radius*Math.Sin(angle));
                drawPoint(x + dx, y + dy, scale, color, ref image);
                
            }
        }
        
        
    
		/// <summary>
		/// The parameter order is x1, x2, y1, y2, not x1, y1, x2, y2, and every caller in
		/// drawString follows that order.
		/// </summary>
		public void drawLine(int x_coord1, int x_coord2, int y_coord1, int y_coord2, int scale, Color color, ref Bitmap image) {
	
			int dely = y_coord2 - y_coord1;
			int delx = x_coord2 - x_coord1;
			// The direction comes from Atan2 and the step count from the rounded length. From
			// (0,0) to (3,4) this gives range 5, and r = 5 lands on (3,4). A zero-length line
			// gives angle 0 and range 0, so it draws one point.
			double angle = Math.Atan2(dely, delx);
			int range = Convert.ToInt32(Math.Sqrt(Math.Pow(delx,2) + Math.Pow(dely,2)));
			// Steps one pixel along the direction and rounds each position. Some pixels can be
			// stamped twice and the end point is only reached up to rounding.
			for (int r=0; r<=range; ++r) {
				drawPoint(x_coord1 + Convert.ToInt32(r*Math.Cos(angle)),
						y_coord1 + Convert.ToInt32(r*Math.Sin(angle)), scale, color, ref image);
			}

		} //end of draw line
		
		/// <summary>
		/// Draws the outline only, covering width + 1 by height + 1 positions with corners drawn
		/// twice. A negative width or height makes the matching loop run zero times.
		/// </summary>
		public void drawBox(int xo, int yo, int width, int height , int scale, Color color, ref Bitmap image) {
			//Top
			for (int i=xo; i<=xo+width; ++i){
				// Both horizontal edges are drawn in the same pass, at yo and yo + height.
				drawPoint(i, yo, scale, color, ref image);
				drawPoint(i, yo+height, scale, color, ref image);
			}
			//Sides
			for (int i=yo; i<=yo+height; ++i){
				// The left and right edges at xo and xo + width.
				drawPoint(xo, i, scale, color, ref image);
				drawPoint(xo+width, i, scale, color, ref image);
			}
		}
		
		/// <summary>
		/// Draws text with y_coord as the baseline. Glyphs rise to y_coord - 8*j, so a larger y is
		/// lower on the bitmap. The same scale also sets the brush passed to drawLine and
		/// drawPoint, so bigger text also gets thicker strokes.
		/// </summary>
		public void drawString(int x_coord, int y_coord, string NumberString, int scale, Color color, ref Bitmap image)
		{
			// j is the font unit. Scale 0 gives a unit of 1 pixel; scale 1 gives a glyph 16 pixels
			// tall and an advance of 12.
			int j = scale + 1;
			int x1 = 0;
			int x2 = 0;
			int y1 = 0;
			int y2 = 0;
	
			for (int i=0;i<=NumberString.Length-1;++i)
			{
              char c = NumberString[i];
				// There is no default case. A character without a case, such as a lowercase
				// letter, draws nothing and does not move x_coord, so the next glyph is drawn at
				// the same position.
				switch (c){
					// A space only moves the pen by the standard 6*j advance.
					case ' ':
						x_coord = x_coord + 6*j;
						break;
					// Base bar at the baseline, then a stem at the cell centre up to the top, then
					// a short flag going left and down from the top of the stem.
					case '1':
						//connecting line (x1,y1) to x2,y2)
						x1 = x_coord + j;
						x2 = x_coord + 3*j;
						y1 = y_coord;
						y2=y1;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
						//vertical line
						x1 = x_coord + 2*j;					
						x2 = x1;
						y1 = y2;
						y2 = y_coord - 8*j;					
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //arrow head left
                        x1 = x2;
                        x2 = x1 - j;
						y1 = y2;
						y2 = y1 + j;					
						drawLine(x1, x2, y1, y2, scale, color, ref image);

						x_coord = x_coord + 6*j;
						break;
					// Builds the top curve from short segments. Each segment starts where the last
					// one ended, so every step reuses x2 and y2 as the new start.
					case '2':
						//first line
						x1 = x_coord;
						x2 = x1 + j;
						y1 = y_coord - 7*j;
						y2 = y1 - j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
						//second line
						x1 = x2;
						x2 = x1 + 2*j;
						y1 = y2;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //third line
                        x1 = x2;
                        x2 = x1+j;
						y1 = y2;
						y2 = y1 + j;					
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //fourth line
                        x1 = x2;
						y1 = y2;
						y2 = y1 + 2*j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
						
						// Diagonal from the right side at y_coord - 4*j back to the left edge at
						// the baseline.
						x1 = x2;				
						x2 = x_coord;
                        y1 = y2;					
						y2 = y1 + 4*j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //sixth line
                        x1 = x2;					
						y1 = y2;
						y2 = y1 + j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //seventh line
						x1 = x2;
						y1 = y2;
						x2 = x1 + 4*j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);

						x_coord = x_coord + 6*j;
						break;
					case '3':
                        //first line
						x1 = x_coord;
						x2 = x1 + j;
						y1 = y_coord - 7*j;
						y2 = y1 - j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
						//second line
						x1 = x2;
						x2 = x1 + 2*j;
						y1 = y2;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //third line
                        x1 = x2;
                        x2 = x1+j;
						y1 = y2;
						y2 = y1 + j;					
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //fourth line
                        x1 = x2;
						y1 = y2;
						y2 = y1 + 2*j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        // fifth line
                        x1 = x2;				
						x2 = x1 - j;
                        y1 = y2;					
						y2 = y1 + j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        // sixth line
                        x1 = x2;				
						x2 = x1 - 2*j;
                        y1 = y2;					
						drawLine(x1, x2, y1, y2, scale, color, ref image);

						// The lower curve restarts from a fresh point at y_coord - 3*j rather than
						// chaining on from the upper half.
						x1 = x_coord + 4*j;				
						x2 = x1;
                        y1 = y_coord - 3*j;					
						y2 = y1 + 2*j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //seventh line
						x1 = x2;				
						x2 = x1 - j;
                        y1 = y2;					
						y2 = y1 + j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //eight line
                        x1 = x2;				
						x2 = x1 - 2*j;
						y1 = y2;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
                        //nineth line
						x1 = x2;
                        x2 = x1 - j;
                        y1 = y2;					
						y2 = y1 - j;
						drawLine(x1, x2, y1, y2, scale, color, ref image);
						x_coord = x_coord + 6*j;
						break;
                case '4':
					//line 1
					x1 = x_coord+3*j;
					x2 = x1;
					y1 = y_coord;
					y2 = y_coord - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x2;
					x2 = x1 - 3*j;
					y1 = y2;
					// Adds to the top y, giving the crossbar height y_coord - 3*j.
					y2 += 5*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 3
					x1 = x2;
					x2 = x1 + 4*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
                    break;
				// Runs clockwise from the top right: top bar, left stem down to mid height, then a
				// bowl that ends with a diagonal back to the baseline.
				case '5':
					//line 1
					x1 = x_coord + 4*j;
					x2 = x_coord + 0*j;
					y1 = y_coord - 8*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x2;
					y1 = y2;
					y2 += 4*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    // line 3
					x1 = x2;
					x2 = x1 + 3*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 4
					x1 = x2;
					x2 = x1 + j;
					y1 = y2;
					y2 += j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 5
					x1 = x2;
					y1 = y2;
					y2 = y1 + 2*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 6
					x1 = x2;
					x2 = x1 - j;
					y1 = y2;
					y2 = y1 + j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 7
					x1 = x2;
					x2 = x_coord;
					y1 = y2;
					y2 = y_coord;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
                    break;
                // Top hook and left stem from y_coord - 7*j down to y_coord - j.
                case '6':
					//line 1
					x1 = x_coord + 4*j;
					x2 = x1 - j;
					y1 = y_coord - 7*j;
					y2 = y1 - j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x2;
					x2 = x1 - 2*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line3
					x1 = x2;
					x2 -= j;
					y1 = y2;
					y2 = y1 + j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line4
					x1 = x2;
					y1 = y2;
					y2 = y1 + 6*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //circle
					x1 = x_coord + 2*j;
					y1 = y_coord - 2*j;
					drawCircle(x1, y1, 2*j, scale, color, ref image);

					x_coord = x_coord + 6*j;
                    break;
                case '7':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 8*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x2;
					x2 = x_coord;
					y1 = y2;
					y2 = y_coord;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
                // Two circles of radius 2*j with centres 4*j apart, so they touch at y_coord -
                // 4*j.
                case '8':
					x1 = x_coord + 2*j;
					y1 = y_coord - 2*j;
					drawCircle(x1, y1, 2*j, scale, color, ref image);
					y1 = y1 - 4*j; //okay since no x adjustment made
					drawCircle(x1, y1, 2*j, scale, color, ref image);

					x_coord = x_coord + 6*j;
                    break;
                // Circle in the upper half, then a right stem from y_coord - 4*j that ends in a
                // hook curling left at the baseline.
                case '9':
					//circle
					x1 = x_coord + 2*j;
					y1 = y_coord - 6*j;
					drawCircle(x1, y1, 2*j, scale, color, ref image);
                    //line
					x1 = x_coord + 4*j;
					x2 = x1;
                    y1 = y_coord- 4*j;
					y2 = y1 + 3*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line2
					x1 = x2;
					x2 = x1 - j;
					y1 = y2;
					y2 = y1 + j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line3
					x1 = x2;
					x2 = x1 - 2*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line4
					x1 = x2;
					x2 = x1 - j;
					y1 = y2;
					y2 = y1 - j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
                    break;
				// The four sides are inset by one unit, so the corners are left open to suggest
				// rounding.
				case '0':
                //line 1
					x1 = x_coord + j;
					x2 = x1 + 2*j; 
					y1 = y_coord;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                //line 2
					x1 = x_coord + 4*j;
					x2 = x1;
                    y1 = y_coord- j;
					y2 = y1 - 6*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                //line 3
					x1 = x_coord + j;
					x2 = x1 + 2*j;
					y1 = y_coord - 8*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                //line 4
					x1 = x_coord;
					x2 = x1;
					y1 = y_coord - j;
					y2 = y1 - 6*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
				// The middle bar is only half as wide as the top and bottom bars.
				case 'E':
					//line 1
					x1 = x_coord;
					x2 = x1;
					y1 = y_coord;
					y2 = y_coord - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //top line
					x1 = x2;
					x2 = x1 + 4*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
					x1 = x_coord;
					x2 = x1 + 2*j;
					y1 = y_coord - 4*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //bottom line
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
                case 'Z':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 8*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x2;
					// y1 is not reset here and still holds the top line's y, so this draws the
					// diagonal from top right to bottom left.
					x2 = x_coord;
					y2 = y_coord;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 3
					x1 = x2;
					x2 = x1 + 4*j;
					y1 = y2;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);


					x_coord = x_coord + 6*j;
					break;
                case 'Y':
					//line1
					x1 = x_coord + 2*j;
					x2 = x1;
					y1 = y_coord;
					y2 = y1 - 4*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x2 = x_coord;
					y1 = y2;
					y2 = y_coord - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 3
					x1 = x_coord + 2*j;
					x2 = x_coord + 4*j;
					y1 = y_coord - 4*j;
					y2 = y_coord - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
	                        break;
                // Two crossing diagonals that span the whole cell.
                case 'X':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord;
					y2 = y1 - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line2
					x1 = x2;
					x2 = x_coord;
					y1 = y_coord;
					y2 = y_coord - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
                case 'T':
					//line 1
					x1 = x_coord + 2*j;
					x2 = x1;
					y1 = y_coord;
					y2 = y1 - 8*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x_coord;
					x2 = x_coord + 4*j;
					y1 = y2;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
					x_coord = x_coord + 6*j;
					break;
				case '-':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 4*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
					x_coord = x_coord + 6*j;
					break;
                case '+':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 4*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                    //line 2
					x1 = x_coord + 2*j;
					x2 = x1;
					y1 = y_coord - 2*j;
					y2 = y1 - 4*j;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
                // A single brush stamp at the baseline, so the dot grows only with the brush and
                // not with j.
                case '.':
					//line 1
					x1 = x_coord + 2*j;
					y1 = y_coord;
					drawPoint(x1, y1, scale, color, ref image);
					x_coord = x_coord + 6*j;
					break;
                // Two bars two units apart, placed around mid height.
                case '=':
					//line 1
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 5*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);
                   //line 2
					x1 = x_coord;
					x2 = x1 + 4*j;
					y1 = y_coord - 3*j;
					y2 = y1;
					drawLine(x1, x2, y1, y2, scale, color, ref image);

					x_coord = x_coord + 6*j;
					break;
			    }                                                         
			
			
			}
					
			
			
		}  //end of sub drawString
		
		
		/// <summary>
		/// Asks for a file name and writes the image in BMP format whatever extension is typed.
		/// DefaultExt with AddExtension appends .bmp when the user leaves the extension off.
		/// </summary>
		public void saveImageBPM(System.Drawing.Image imageBox) {
			SaveFileDialog sfdSaveImage = new SaveFileDialog();
			sfdSaveImage.DefaultExt = "bmp";
			sfdSaveImage.AddExtension = true;
			sfdSaveImage.OverwritePrompt = true;
			sfdSaveImage.ValidateNames = true;
			// The dialog result is not checked, so whether the save happens depends only on the
			// file name test below.
			sfdSaveImage.ShowDialog();

			// Saving runs only when the dialog left a non-empty file name.
			if (sfdSaveImage.FileName.Length > 0) {
				// Errors from Save are not caught here and go to the caller.
				imageBox.Save(sfdSaveImage.FileName, ImageFormat.Bmp);
			} 
		}
        
		
	}

}
