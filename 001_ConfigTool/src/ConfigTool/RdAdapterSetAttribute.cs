/*
 * Class-level attribute, one per class and not inherited, holding a single setting name that the
 * constructor takes and SettingName reads or replaces.
 */
using System;

namespace ConfigTool
{
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class RdAdapterSetAttribute : System.Attribute
    {
        string m_strSettingName;

        public string SettingName
        {
            get
            {
                return m_strSettingName;
            }
            set
            {
                m_strSettingName = value;
            }
        }



        public RdAdapterSetAttribute(String strSettingName)
        {
            m_strSettingName = strSettingName;
        }
    }
}
