/*
 * Carries a width and height pair, sent as a messenger payload from the print window to its view
 * model.
 */
namespace Taltavex.Notepad.Main
{
   public class SizeValues
    {
        public double Width { get; set; }
        public double Height { get; set; }

        public SizeValues( double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }
    }
}
