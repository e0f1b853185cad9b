/*
 * A property-only bag of spinner outcomes: four common currency amounts, an item name, rare and
 * epic amounts, a reSpin count and a noSpin flag.
 */
namespace com.ralsabex.bonus
{
    public class SpinnerBonus
    {
        public SpinnerBonus()
        {

        }

        public int CommonCurrency1 { get; set; }

        public int CommonCurrency2 { get; set; }

        public int CommonCurrency3 { get; set; }

        public int CommonCurrency4 { get; set; }

        public string Item { get; set; }

        public int RareCurrency { get; set; }

        public int EpicCurrency { get; set; }

        public int reSpin { get; set; }

        public bool noSpin { get; set; }

    }
}
