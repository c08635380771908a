/*
 * Lookup-box contract: builds a find window, supplies find parameters, extracts code, subcode and
 * optional name from a chosen DataRow, and resolves a name from a code.
 */
using System.Windows;

namespace TorreVex.BaseClasses
{
    internal interface IFindBox
    {
        Window GetFindWindow(object _parms);

        FindWindowParamsBase GetFindParams();

        void SetFindedData(out string _code, out string _subcode, System.Data.DataRow _dtRow);
        void SetFindedData(out string _code, out string _subcode, out string _name, System.Data.DataRow _dtRow);

        string GetNameByCode(string _code, MjLib.DB.Database _db);
    }
}
