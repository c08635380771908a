/*
 * Find-window contract that returns the selected row, the result table and a call-type string.
 */
using System.Data;
using System.Windows;

namespace TorreVex.BaseClasses
{
    internal interface IFindWindow
    {
        DataRow GetResultRow();
        DataTable GetResultTable();
        
        string GetResultCallType();
    }
}
