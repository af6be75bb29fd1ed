using System.Windows.Forms;
using System.Drawing;

namespace Autodesk.Pelvotor.OdViewDll
{
	/// <summary>
	/// Draws the image at the top and a 7-pixel bar below it. Value is in pixels, and Maximum is
	/// the width minus 2 border pixels, e.g. a width of 200 gives 198.
	/// </summary>
	public class ProgressCustom : PictureBox
	{
		public ProgressCustom(Autodesk.Pelvotor.Gui.Logic.NWImageList images)
		{
			m_images = images;
		}

		public int Maximum
		{
			get
			{
				return Size.Width - borderSizeDouble;
			}
		}

		public int Minimum
		{
			get
			{
				return 0;
			}
		}

		public int IconOffset
		{
			set
			{
				// Offsets from the base index without a repaint, so the change shows on the next
				// paint.
				m_image_index = m_base_image_index + value;
			}
		}

		public int BaseImageIndex
		{
			get
			{
				return m_base_image_index;
			}
			set
			{
				if (m_base_image_index != value)
				{
					m_base_image_index = value;
					// Changing the base resets any earlier icon offset.
					m_image_index = value; 
					this.Invalidate(); // causes an paint, which we service with our overriden DoPaint
				}
			}
		}

		public int Value
		{
			get
			{
				return m_value;
			}
			set
			{
				if (m_value != value)
				{
					m_value = value;
					this.Invalidate();
				}
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			DoPaint(e.Graphics);
		}

		public void ForcePaint()
		{
			// Paints immediately rather than waiting for Invalidate. Reading Handle creates the
			// window handle if it does not exist yet.
			using (Graphics graphics = Graphics.FromHwnd(Handle))
				DoPaint(graphics);
		}

		static public int BarFactor()
		{
			return 30;
		}

		private void DoPaint(Graphics graphics)
		{
			// Position the bar at the &bottom& of the image
			int barHeight; 

			int clientWidth = this.ClientSize.Width;
			int clientHeight = this.ClientSize.Height;
			Autodesk.Pelvotor.Gui.Logic.NWImageList images = m_images;
			if (images != null)
			{
				barHeight = images.Height + 1; // is a full bar, the show amount of bar is determined by maximum/minimum ...
				int imageIndex = m_image_index;
				// An index of -1 means no image is drawn.
				if (imageIndex != nullImage)
					m_images.DrawToGraphic(graphics, imageIndex, 0, 0);
			}
			else // not image for these
			{
				barHeight = clientHeight / 2; // centre it
			}

			int maximumValue = Maximum;
			// Clamped during painting so the filled part never runs past the inner width.
			if (m_value > maximumValue)
				m_value = maximumValue;

			{
				// With 16-pixel images, barHeight is 17 and the outline covers rows 17 to 23.
				graphics.DrawRectangle(ms_black, 0, barHeight, clientWidth - 1, 7 - 1); // one out to fit in the window OK!
			}

			int barInStartY = barHeight + borderSize;
			int barInHeight = 7 - borderSizeDouble;
			// the completion part
			graphics.FillRectangle(ms_pen, 0 + borderSize, barInStartY, m_value, barInHeight);

			// For a width of 200 and a value of 50, the grey part is 148 wide starting at x = 51,
			// which leaves the right border column at x = 199 free.
			int remainingValue = clientWidth - m_value - borderSizeDouble;
			// the non-completed part
			graphics.FillRectangle(ms_grey, m_value + borderSize, barInStartY, remainingValue, barInHeight);
		}

		static int borderSize = 1;
		static int borderSizeDouble = 2;

		static int nullImage = (-1);

		int m_value = 0;
		int m_image_index = nullImage;
		int m_base_image_index = nullImage;

		Autodesk.Pelvotor.Gui.Logic.NWImageList m_images = null;

		static Pen ms_black = new Pen(Color.Black);
		static Brush ms_pen = new SolidBrush(Color.Blue);
		static Brush ms_grey = new SolidBrush(Color.LightGray);
	}
}
