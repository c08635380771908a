using MjLib;
using MjWpfControls;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// Reads and writes an option window's combo selections in its form settings. A combo's Tag
    /// keeps the index it was loaded with, which the windows' IsChanged compares against.
    /// </summary>
    public class OptionWindowHelper
    {
        private IConfigManager m_cfgForm;

        public OptionWindowHelper(IConfigManager _cfgForm)
        {
            m_cfgForm = _cfgForm;
        }

        /// <param name="_default">the index when the key was never saved, as text (e.g. "0")</param>
        public void LoadSettingComboBoxIndex(MjComboBox _cmb, string _key, string _default)
        {
            _cmb.SelectedIndex = int.Parse(m_cfgForm.GetValue(_key, _default));
            _cmb.Tag = _cmb.SelectedIndex;
        }

        public void SaveSettingComboBoxIndex(MjComboBox _cmb, string _key)
        {
            m_cfgForm.SetValue(_key, _cmb.SelectedIndex.ToString());
        }
    }
}
