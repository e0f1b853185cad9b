/*
 * Pairs an image name with a line of text, both fixed at construction.
 */
namespace com.ralsabex.map
{
    public class ImageTextPair
    {
        public ImageTextPair(string image, string text)
        {
            this.Image = image;
            this.Text = text;
        }
        public string Image { get; private set; }
        public string Text { get; private set; }
    }
}
