/*
 * Sends this machine's identity to a remote registration page and shows the reply in the embedded
 * browser Web1. When the window loads, it joins the machine's MAC address with a drive serial
 * number and builds a form-encoded string that also carries the application code, computer name,
 * OS name and two fixed screen sizes. It then posts that data with Navigate.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TorreVex.BaseClasses;
using TorreVex.Properties;
using MjLib;
using MjWpfControls;
using Newtonsoft.Json.Linq;

namespace TorreVex
{
    public partial class RegistrationWindow : Window
    {
        /// <summary>
        /// Sent as a three-digit code after left padding with zeros: 53 becomes "053".
        /// </summary>
        public int m_iAppid;
        IConfigManager m_cfgForm;

        public RegistrationWindow()
        {
            InitializeComponent();

            // Window layout settings are kept per window class name, here "RegistrationWindow".
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name);
            m_iAppid = 53;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string postData = string.Empty;
            string Url = string.Empty;
            string szMac = string.Empty;

            // Runs before the shared load check, so the version is appended even if the window
            // then closes.
            this.Title = this.Title + " [Ver." + GVar.AppVer + "]";

            Encoding encoding = Encoding.UTF8;
            if (!GMod.WindowLoadedCommon(this, m_cfgForm))
            {
                this.Close();
                return;
            }

            szMac = GVar.MyPC.MacAddress + MyPC.GetDriveSerialNumber("");

            postData = String.Format("parm_user_mac={0}&parm_app_code={1}&parm_pc_name={2}&parm_os_type={3}&parm_screen_w={4}&parm_screen_h={5}",
                                        szMac,
                                        m_iAppid.ToString().PadLeft(3, '0'),
                                        GVar.MyPC.MyComputerName,
                                        MyPC.GetOSName(GVar.MyPC.OS),
                                        "0",
                                        "0");

            Url = "http://registration.example/html/ProgramRegist/jasan_rgst.php";

            byte[] postBytes = encoding.GetBytes(postData);

            // The UTF-8 bytes are sent as the POST body, and the header marks them as
            // form-encoded.
            Web1.Navigate(new Uri(Url), string.Empty, postBytes, "Content-Type: application/x-www-form-urlencoded");
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, m_cfgForm);
        }
    }
}
