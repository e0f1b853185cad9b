/*
 * Holds one day's candidate rules; the popup gives a single-rule day a fixed type and tries
 * several rules in list order.
 */
using System.Collections.Generic;

namespace com.ralsabex.bonus
{
    public class RulesPool
    {
        public RulesPool(List<BonusRuleSet> bonusRuleSet, string type, int minValue, int maxValue)
        {
           
            this.BonusRuleSet = bonusRuleSet;
        }
        public List<BonusRuleSet> BonusRuleSet { get; set; }
    }
    
}
