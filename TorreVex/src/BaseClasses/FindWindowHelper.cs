using System.Data;
using System.Windows;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using TorreVex.DbObject;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// The shared part of a screen that finds rows into one grid. The return screen runs its query
    /// itself, so of what it hands over only the grid is used: m_dtTable is the table the grid shows.
    /// </summary>
    public class FindWindowHelper
    {
        private MjDataGrid m_grid;

        /// <param name="_win">the screen</param>
        /// <param name="_grid">the grid the screen fills</param>
        /// <param name="_title">the screen's name (e.g. "반납")</param>
        /// <param name="_db">the screen's table object</param>
        /// <param name="_findSetupWindow">the screen's search fields</param>
        /// <param name="_cfgForm">the screen's settings</param>
        /// <param name="_alias">the alias of the main table in the screen's query</param>
        /// <param name="_addLocalColumns">adds the screen's own columns to a loaded table</param>
        public FindWindowHelper(Window _win, MjDataGrid _grid, string _title, TableBase _db, FindSetupWindow _findSetupWindow,
            IConfigManager _cfgForm, string _alias, AddLocalColumnsHandler _addLocalColumns)
        {
            m_grid = _grid;
        }

        /// <summary>
        /// The table the grid shows (its ItemsSource), or null before the first query.
        /// </summary>
        public DataTable m_dtTable
        {
            get
            {
                DataView view = m_grid.ItemsSource as DataView;
                return view != null ? view.Table : m_grid.ItemsSource as DataTable;
            }
        }
    }
}
