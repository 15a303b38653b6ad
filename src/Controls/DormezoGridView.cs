/*
 * Extends the grid to draw its background image centered in the client area, showing only the part
 * that falls in the empty space below the header and rows. Painting first lets the grid draw
 * itself, then draws the image slice. Any scroll invalidates the whole control so the image is
 * redrawn after scrolling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRel.Controls
{
    public class DormezoGridView : DataGridView
    {

        protected Image _BackgroundImage;

        public DormezoGridView()
        {
            // The whole control is repainted on every scroll, so buffering keeps those repaints
            // from flickering.
            DoubleBuffered = true;

            VerticalScrollBar.ValueChanged += new EventHandler(VerticalScrollBar_ValueChanged);
        }

        void VerticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected Rectangle BackgroundImageClipRect 
        {
            get
            {
                // The empty strip starts below the column header when it is shown, plus the height
                // of every row in the collection, whatever the scroll position.
                int RowsHeight = 0;
                if (ColumnHeadersVisible)
                {
                    RowsHeight = ColumnHeadersHeight;
                }

                foreach (DataGridViewRow row in Rows)
                {
                    RowsHeight += row.Height;
                }

                // Once rows fill the client height there is no empty strip, and painting skips the
                // image.
                if (RowsHeight > ClientRectangle.Height)
                {
                    return Rectangle.Empty;
                }

                // Client height 300 with a 20 pixel header and five 22 pixel rows gives 130, so
                // the strip starts at y 130 with height 170.
                return new Rectangle(ClientRectangle.X, ClientRectangle.Y + RowsHeight, ClientRectangle.Width, ClientRectangle.Height - RowsHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle ClipRect = BackgroundImageClipRect;
            Rectangle ClientBounds = ClientRectangle;

            if (BackgroundImage != null && ClipRect != Rectangle.Empty)
            {
                GraphicsUnit GraphicsUnit = GraphicsUnit.Pixel;
                RectangleF SourceImageRect = BackgroundImage.GetBounds(ref GraphicsUnit);
                // A 100 by 100 image in a 400 by 300 client is placed at 150, 100.
                RectangleF TargetImageRect = new RectangleF(
                    ClientBounds.X + (ClientBounds.Width / 2) - (SourceImageRect.Width / 2),
                    ClientBounds.Y + (ClientBounds.Height / 2) - (SourceImageRect.Height / 2),
                    SourceImageRect.Width,
                    SourceImageRect.Height);
                RectangleF ClippedSourceImageRect = SourceImageRect;

                // With the strip at 130 and the image at 100, the source starts 30 pixels down
                // with height 70, and the target shrinks to 69 and moves to y 131. If the strip
                // starts above the image top, the whole image is drawn.
                if (ClipRect.Top > TargetImageRect.Bottom)
                {
                    ClippedSourceImageRect = RectangleF.Empty;
                } else if (ClipRect.Top >= TargetImageRect.Top)
                {
                    ClippedSourceImageRect = new RectangleF(
                        0,
                        ClipRect.Top - TargetImageRect.Top, 
                        SourceImageRect.Width,
                        TargetImageRect.Height - (ClipRect.Top - TargetImageRect.Top));
                    TargetImageRect.Height -= ClipRect.Top - TargetImageRect.Top + 1;
                    TargetImageRect.Offset( 0, ClipRect.Top - TargetImageRect.Top + 1);
                }

                
                e.Graphics.DrawImage(BackgroundImage, TargetImageRect, ClippedSourceImageRect, GraphicsUnit); // Центрирование

                e.Graphics.DrawImage(BackgroundImage, TargetImageRect, ClippedSourceImageRect, GraphicsUnit); // Центрирование
            }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            Invalidate();
        }
    }
}
