/*
 * Turns a bitmap into a Region whose shape is set by the colour of the pixel at (0,0). When that
 * pixel has red 255, green 0 and blue 255, the region covers every pixel of any other colour. With
 * any other corner colour, the region is the full bitmap rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.WebControls.Design.Ajax
{
	/// <summary>
	/// The class with only method for converting a bitmap to a region
	/// </summary>
	internal class BitmapToRegion
  {
    private BitmapToRegion()
    {
    }

    public static Region Convert( Bitmap bitmap )
    {
      if( bitmap == null )
        throw new ArgumentNullException( "Bitmap", "Bitmap cannot be null!" );

      Color transparentColor = bitmap.GetPixel( 0, 0 );
      GraphicsUnit unit = GraphicsUnit.Pixel;
      RectangleF rectangleF = bitmap.GetBounds( ref unit );
      int height = (int)rectangleF.Height, width = (int)rectangleF.Width;			

      GraphicsPath graphicsPath = new GraphicsPath();

      if(transparentColor != Color.FromArgb( 255, 0, 255 ))
      {
        graphicsPath.AddRectangle(new Rectangle(0,0,width,height));
        return new Region(graphicsPath);
      }

      // Each row is scanned left to right, and every run of non-transparent pixels becomes a
      // rectangle one pixel high; a row reading T X X T X gives a width-2 rectangle at x=1 and a
      // width-1 rectangle at x=4.
      for( int i = 0; i < height; i++ )
        for( int j = 0; j < width; j++ )
          if( bitmap.GetPixel( j, i ) != transparentColor )
          {
            int startPoint = j;
            while( j < width && bitmap.GetPixel( j, i ) != transparentColor ) j++;
            graphicsPath.AddRectangle(new Rectangle( startPoint, i, j - startPoint, 1 ) );
          }
			
      return new Region( graphicsPath );
    }
  }
}
