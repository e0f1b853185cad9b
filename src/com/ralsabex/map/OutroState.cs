/*
 * Holds one outro screen as a top and a bottom image-text pair, fixed at construction.
 */
namespace com.ralsabex.map
{
    public class OutroState
    {
        public OutroState(ImageTextPair top, ImageTextPair bottom)
        {
            Top = top;
            Bottom = bottom;
        }
        public ImageTextPair Top { get; private set; }
        public ImageTextPair Bottom { get; private set; }
    }
}
