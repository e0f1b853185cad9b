using System.IO;
using com.ralsabex.bonus;
using Newtonsoft.Json;
using UnityEngine;

namespace com.ralsabex.common
{
    /// <summary>
    /// Writes a whole data root as JSON under Application.persistentDataPath, where FileIO.GetJSON
    /// finds it before the bundled copy.
    /// </summary>
    public class PersistanceService : MonoBehaviour, IPersistanceSerivce
    {
        public DailyBonusData DailyBonusData { get; set; }

        public void PersistData(object data, string key)
        {
            File.WriteAllText(FileIO.FilePath(Application.persistentDataPath, key), JsonConvert.SerializeObject(data));
        }

        /// <summary>
        /// Saves DailyBonusData under the "DailyBonus" key that DailyBonusService reads.
        /// </summary>
        public void Persist()
        {
            PersistData(DailyBonusData, "DailyBonus");
        }
    }
}
