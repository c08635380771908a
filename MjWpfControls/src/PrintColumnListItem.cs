/*
 * Holds one row of the print column checklist: a column's field name, header text and position,
 * plus a check state that notifies bindings when it changes.
 */
using System.ComponentModel;

namespace MjWpfControls
{
    public class PrintColumnListItem : INotifyPropertyChanged
    {
        public int VisibleIndex { get; set; }
        public string fieldName { get; set; }
        public string HeaderText { get; set; }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Raises PropertyChanged only when the value really changes, so setting the same
                // value again, as select-all can do, sends no notification.
                if (isChecked != value)
                {
                    isChecked = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                    }
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
