/*
 * Shows a checklist of the grid's printable columns and writes the chosen state back to each
 * column's AllowPrinting. On load the list is built from the grid, optionally starting with the
 * row number column. The select-all box sets every item. Save refuses an empty selection, then
 * copies each check back by field name and closes. Closing without Save leaves the columns
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace MjWpfControls
{
    public partial class PrintColumnSelectWindow : Window
    {
        private MjDataGrid dataGrid = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grid">Connect Grid</param>
        public PrintColumnSelectWindow(MjDataGrid grid)
        {
            InitializeComponent();

            dataGrid = grid;
        }

        /// <summary>
        ///  Checks that a grid is connected and fills the column list
        /// </summary>
        private bool InitControls()
        {
            if (dataGrid == null)
            {
                MessageBox.Show(Properties.Resources.Str020);
                return false;
            }
            else
            {
                InitListItems();
            }
            return true;
        }

        private void InitListItems()
        {
            int iAddIndex = 0;

            // The row number entry comes first, only when that column exists and the grid prints
            // row numbers. It takes index 0 and its fixed caption, and iAddIndex shifts every
            // later item by one.
            GridColumn oGridColumn = dataGrid.Columns.GetColumnByFieldName("RowNumber");
            if (oGridColumn != null && dataGrid.IsPrintNoColumn == true)
            {
                PrintColumnListItem item = new PrintColumnListItem();
                item.VisibleIndex = 0;
                item.fieldName = oGridColumn.FieldName;
                item.HeaderText = "순번(No)";
                item.IsChecked = oGridColumn.AllowPrinting;
                List1.Items.Add(item);
                iAddIndex += 1;
            }
            
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                // Only columns that are visible and offered in the column chooser are listed.
                // Example: with the row number entry present, a column at VisibleIndex 2 is stored
                // as 3.
                if (dataGrid.Columns[i].Visible == true && dataGrid.Columns[i].ShowInColumnChooser == true)
                {
                    PrintColumnListItem item = new PrintColumnListItem();
                    item.VisibleIndex = dataGrid.Columns[i].VisibleIndex + iAddIndex;
                    item.fieldName = dataGrid.Columns[i].FieldName;
                    item.HeaderText = dataGrid.Columns[i].Header.ToString();
                    item.IsChecked = dataGrid.Columns[i].AllowPrinting;
                    List1.Items.Add(item);
                }
            }
        }
       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!InitControls())
            {
                Close();
                return;
            }
        }

        /// <summary>
        ///  Gets the number of items selected
        /// </summary>
        /// <returns>count</returns>
        private int GetCheckedCount()
        {
            int Count = 0;
            for (int i = 0; i < List1.Items.Count; i++)
            {
                if (((PrintColumnListItem)List1.Items[i]).IsChecked)
                {
                    Count += 1;
                }
            }
            return Count;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // At least one column must stay checked; with none checked, a message is shown and
            // nothing is written.
            if (GetCheckedCount() == 0)
            {
                MessageBox.Show(Properties.Resources.Str049);
                return;
            }
            foreach (PrintColumnListItem item in List1.Items)
            {
                // Each column is looked up by its stored field name, so every listed field name
                // must match a column in the grid.
                dataGrid.Columns[item.fieldName].AllowPrinting = item.IsChecked;
            }
            Close();
        }

        private void chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (PrintColumnListItem item in List1.Items)
            {
                // Every item is set to the box's state, and each item's PropertyChanged refreshes
                // its check in the list.
                item.IsChecked = ((CheckBox)sender).IsChecked.Value;
            }
        }
    }
}
