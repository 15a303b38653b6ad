/*
 * Widens the page area of a TabControl beyond its base bounds: (4,24,192,72) becomes
 * (0,23,200,77), growing 4 px left, right and bottom and 1 px up.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRel.Controls
{
    public class CardLayoutControl : TabControl
    {
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rectangle = base.DisplayRectangle;

                return new Rectangle(rectangle.Left - 4, rectangle.Top - 1, rectangle.Width + 8, rectangle.Height + 5);
            }
        }
    }
}
