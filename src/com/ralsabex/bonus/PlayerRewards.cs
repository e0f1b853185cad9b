/*
 * A plain holder for daily and spinner reward amounts: common, rare and epic currency counts, item
 * names as strings, and two spin flags. Each field's DataMember name equals the field name, so
 * serializers that honour the attribute use the same keys.
 */
using System.Runtime.Serialization;

namespace com.ralsabex.bonus
{
    public class PlayerRewards
    {

        [DataMember(Name = "DailyCurrencyCommon")]
        public int DailyCurrencyCommon;

        [DataMember(Name = "DailyItem")]
        public string DailyItem;

        [DataMember(Name = "DailyCurrencyRare")]
        public int DailyCurrencyRare;
		 
        [DataMember(Name = "DailyCurrencyEpic")]
        public int DailyCurrencyEpic;

        [DataMember(Name = "CommonCurrency1")]
        public int CommonCurrency1;

        [DataMember(Name = "CommonCurrency2")]
        public int CommonCurrency2;

        [DataMember(Name = "CommonCurrency3")]
        public int CommonCurrency3;

        [DataMember(Name = "CommonCurrency4")]
        public int CommonCurrency4;

        [DataMember(Name = "Item")]
        public string Item;

        [DataMember(Name = "RareCurrency")]
        public int RareCurrency;

        [DataMember(Name = "EpicCurrency")]
        public int EpicCurrency;

        [DataMember(Name ="ReSpinOption")]
        public bool ReSpinOption;//reSpin

        [DataMember(Name = "NoSpinOption")]
        public bool NoSpinOption;//noSpin	
    }
}
