/*
 * Shows a modal help dialog whose links open a localized help address in the browser. One instance
 * is created on first use, kept in a static field and shown again on later calls.
 */
using System;
using System.Windows.Forms;
using ZenmeRen.Resources;

namespace ZenmeRen
{
    public partial class SalesOrderHelp : Form
    {
        public SalesOrderHelp()
        {
            InitializeComponent();
        }

        public static SalesOrderHelp s_SingletonHelp = null;

        public static void ShowSalesOrderHelpDialog()
        {
            if (s_SingletonHelp == null)
                s_SingletonHelp = new SalesOrderHelp();

            s_SingletonHelp.ShowDialog();
        }

        private void _btnDone_Click(object sender, EventArgs e)
        {
            // Have to Hide() not Close(), because singleton
            s_SingletonHelp.Hide();
        }

        private void lblCannotFindShipmentConfirmation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The target is the localized Sales_Order_Email_Help_Link string.
            LicenseUtils.LaunchBrowser( GlobalStrings.Sales_Order_Email_Help_Link);
        }
    }
}
