using System.Collections.Generic;
using System.Linq;
using Landavio.Store.TaskServer.Executable;
using PRIRONOR.Common.Data;

namespace TaskServer
{
    /// <summary>
    /// What ConfigTool asks of the scale-key service: read the settings, write them, stop it.
    /// </summary>
    public class TaskServerModule
    {
        private const string SCALE_SETTINGS = "MTScaleKey.ScaleSettings";

        private ScaleKeyStatusChecker m_StatusChecker = new ScaleKeyStatusChecker();
        private SetScaleKeyConfig m_ScaleKeyConfig = new SetScaleKeyConfig();

        public List<Setting> QuerySettings()
        {
            return m_StatusChecker.QueryParams();
        }

        /// <summary>
        /// The scale list goes through SnycScale, every other setting through SetParams; true only
        /// when both succeed.
        /// </summary>
        public bool SetSettings(List<Setting> settings)
        {
            bool bScales = true;
            Setting scaleSetting = settings.FirstOrDefault(o => o.Name == SCALE_SETTINGS);
            if (scaleSetting != null)
            {
                bScales = m_ScaleKeyConfig.SnycScale(scaleSetting.Scales == null ? null : scaleSetting.Scales.ToList());
            }
            bool bParams = m_ScaleKeyConfig.SetParams(settings.Where(o => o.Name != SCALE_SETTINGS).ToList());
            return bScales && bParams;
        }

        public bool StopScaleKey()
        {
            return m_ScaleKeyConfig.StopScaleKey();
        }
    }
}
