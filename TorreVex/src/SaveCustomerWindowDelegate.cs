/*
 * Callback that takes a code, a SaveMode and a BizMode.
 */
namespace TorreVex
{
    public delegate void SaveCustomerWindowDelegate(string _code, SaveMode _saveMode, BizMode _bizMode);
}
