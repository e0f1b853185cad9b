/*
 * Holds the two end-of-episode screens, one for a win and one for a loss.
 */
namespace com.ralsabex.map
{
    public class Outro
    {
        public Outro(OutroState win, OutroState loss)
        {
            this.Win = win;
            this.Loss = loss;
        }

        public OutroState Win { get; private set; }
        public OutroState Loss { get; private set; }
    }
}
