/*
 * Position, size and font size of a cell as integers, all set to zero by the constructor, matching
 * their default values.
 */
namespace JALVERA.Common.BL
{
    public class CellProperty
    {
        public CellProperty()
        {
            // Initialise
            X = 0;
            Y = 0;
            Width = 0;
            Height = 0;
            FontSize = 0;
        }

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int FontSize { get; set; }
    }
}
