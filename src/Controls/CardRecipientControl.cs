/*
 * Enlarges the page area of a TabControl: base (4,24,192,72) becomes (1,23,198,76), growing 3 px
 * left, right and bottom and 1 px up.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRel.Controls
{
    public class CardRecipientControl : TabControl
    {
        public override Rectangle DisplayRectangle
        {
            get
            {   
                Rectangle rectangle = base.DisplayRectangle;

                return new Rectangle(rectangle.Left - 3, rectangle.Top - 1, rectangle.Width + 6, rectangle.Height + 4);
            }
        }
    }
}
