/*
 * Declares a receipt-printing entry point, Print, whose body is empty, so calling it produces no
 * output and changes no state.
 */
using System.IO.Ports;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Scheduler;
using MjLib;
using MjLib.DB;
using MjWpfControls;
using MjWpfForms;
using Newtonsoft.Json;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 포스 출력액 출력 
    /// </summary>
    public class PosMoneyRecivedJournal
    {
        /// <summary>
        /// The seven string parameters are never read, so a call with any values, including null,
        /// returns at once.
        /// </summary>
        public static void Print(string str1, string str2, string str3, string str4, string str5, string str6, string str7)
        {
        }
    }
}
