/*
 * Callback that receives a contact DataRow and a string _seq value.
 */
using System.Data;

namespace TorreVex
{
    public delegate void SaveNoCodeDelegate(DataRow _contactRow, string _seq);
}
