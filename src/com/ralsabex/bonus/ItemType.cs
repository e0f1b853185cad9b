namespace com.ralsabex.bonus
{
    /// <summary>
    /// Matched by name against BonusRuleSet.Type in the DailyBonus data.
    /// </summary>
    public enum ItemType
    {
        Food,
        Char
    }
}
