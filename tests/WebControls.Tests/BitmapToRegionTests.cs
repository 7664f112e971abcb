/*
 * Tests BitmapToRegion.Convert on a 4×3 bitmap that has black pixels at (1,1) and (2,1). With a
 * magenta (255,0,255) background, only the black pixels stay in the region. Any other background,
 * here white, keeps the whole rectangle. A null bitmap throws ArgumentNullException.
 */
using System;
using System.Drawing;
using Telerik.WebControls.Design.Ajax;
using Xunit;

namespace WebControls.Tests
{
	public class BitmapToRegionTests
	{
		static Bitmap Filled(Color background)
		{
			Bitmap bitmap = new Bitmap(4, 3);
			for (int y = 0; y < 3; y++)
				for (int x = 0; x < 4; x++)
					bitmap.SetPixel(x, y, background);
			bitmap.SetPixel(1, 1, Color.Black);
			bitmap.SetPixel(2, 1, Color.Black);
			return bitmap;
		}

		[Fact]
		public void MagentaCornerLeavesOutTheMagentaPixels()
		{
			Region region = BitmapToRegion.Convert(Filled(Color.FromArgb(255, 0, 255)));

			Assert.True(region.IsVisible(1, 1));
			Assert.True(region.IsVisible(2, 1));
			Assert.False(region.IsVisible(0, 0));
			Assert.False(region.IsVisible(3, 1));
			Assert.False(region.IsVisible(1, 2));
		}

		[Fact]
		public void OtherCornerColourGivesTheWholeRectangle()
		{
			// GetBounds needs a Graphics; one made from a bitmap has an identity transform, so the
			// bounds come out in pixels.
			using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
			{
				Region region = BitmapToRegion.Convert(Filled(Color.White));
				Assert.Equal(new RectangleF(0, 0, 4, 3), region.GetBounds(graphics));
			}
		}

		[Fact]
		public void NullBitmapThrows()
		{
			Assert.Throws<ArgumentNullException>(() => BitmapToRegion.Convert(null));
		}
	}
}
