/*
 * Callback that takes a code string and a SaveMode value.
 */
namespace TorreVex
{ 
    public delegate void SaveWindowDelegate(string _code, SaveMode _saveMode);

}
