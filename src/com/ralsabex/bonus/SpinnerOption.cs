/*
 * Describes one spinner slice: the item type it pays, the value as a string, and whether a respin
 * is offered and at what cost.
 */
namespace com.ralsabex.bonus
{
    public class SpinnerOption
    {

        public ItemType itemType;

        public string itemValue;

        public bool hasRespin;

        public int respinCost;

        public SpinnerOption(bool hasRespin, int respinCost, ItemType itemType, string itemValue)
        {
            this.hasRespin = hasRespin;
            this.respinCost = respinCost;
            this.itemType = itemType;
            this.itemValue = itemValue;
        }

        public SpinnerOption()
        {

        }
    }

}
