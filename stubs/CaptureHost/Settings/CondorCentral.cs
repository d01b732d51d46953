// Stand-in for the capture host's COM settings library CONDORCENTRALLib (its interop types):
// the host's settings object, keeping its settings in memory. The host sets them, the console reads them.
using System;
using System.Collections.Generic;

namespace CONDORCENTRALLib
{
    public enum eCondor_SettingID
    {
        eCondor_LicenseLevel
    }

    public interface ICondorAll
    {
        object GetSetting(eCondor_SettingID settingID, int index, int subIndex);
    }

    public class CondorAll : ICondorAll
    {
        private readonly Dictionary<Tuple<eCondor_SettingID, int, int>, object> m_Settings =
            new Dictionary<Tuple<eCondor_SettingID, int, int>, object>();

        /// <summary>Returns the setting's value; a setting never set is 0.</summary>
        public object GetSetting(eCondor_SettingID settingID, int index, int subIndex)
        {
            object value;
            return m_Settings.TryGetValue(Tuple.Create(settingID, index, subIndex), out value) ? value : 0;
        }

        public void SetSetting(eCondor_SettingID settingID, int index, int subIndex, object value)
        {
            m_Settings[Tuple.Create(settingID, index, subIndex)] = value;
        }
    }
}
