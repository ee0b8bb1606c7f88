/*
 * Drives the connection-setting dialog through its private controls and click handlers, then
 * checks the global settings it leaves behind and what the connection dialog shows from them. The
 * settings live in static GlobalConstant members shared by all tests. For that reason the
 * constructor clears the network list and the selected network and restores the default port for
 * device type N before each test. Dialog messages are captured as text, so each check compares the
 * exact resource strings a refusal shows.
 */
using DlDesigner.Model;
using DlDesigner.Properties;
using DlDesigner.Views;
using DlDesigner.Views.Connection;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// Connection settings: FormConnectionSetting stores them, FormConnection reads them.
    /// </summary>
    public class ConnectionSettingTests
    {
        public ConnectionSettingTests()
        {
            // xUnit builds a new instance for each test, so this reset runs before every test and
            // entries saved by an earlier test cannot turn up in the duplicate or empty-list
            // checks.
            GlobalConstant.NETWORK_LIST = Enumerable.Empty<CodeName>();
            GlobalConstant.SELECTED_NETWORK = "";
            GlobalConstant.SET_SELECTED_NETWORK_PORT(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N, GlobalConstant.DEFAULT_NETWORK_PORT);
        }

        /// <summary>
        /// Fills the name and address boxes and runs the add handler, as a click on Add would. The
        /// dialog is returned so the call can sit inside AnswerDialogs, which collects the
        /// duplicate-name message.
        /// </summary>
        private static FormConnectionSetting addEntry(FormConnectionSetting dlg, string name, string address)
        {
            TestUtil.Field<TextBox>(dlg, "txtName").Text = name;
            TestUtil.Field<TextBox>(dlg, "txtAddress").Text = address;
            TestUtil.Click(dlg, "btnAdd_Click");
            return dlg;
        }

        [Fact]
        public void NetworkEntryAndPortAreStoredPerDeviceTypeAndShownByFormConnection()
        {
            using (FormConnectionSetting dlg = new FormConnectionSetting(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G))
            {
                // With the network option chosen, OK validates the selected entry and the port
                // field.
                TestUtil.Field<RadioButton>(dlg, "rdoNetwork").Checked = true;
                addEntry(dlg, "dev", "127.0.0.1");
                TestUtil.Field<TextBox>(dlg, "txtPort").Text = "10002";
                // An empty list means OK passed validation without showing any message.
                Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Click(dlg, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.False(GlobalConstant.USE_USB_COM);
            // The port is stored per device type: the dialog was opened for G, so G gets 10002 and
            // N keeps the default set in the constructor.
            Assert.Equal(10002, GlobalConstant.SELECTED_NETWORK_PORT(PRJ_DEV_TYPE.PRJ_DEV_TYPE_G));
            Assert.Equal(GlobalConstant.DEFAULT_NETWORK_PORT, GlobalConstant.SELECTED_NETWORK_PORT(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N));
            using (FormConnection con = new FormConnection())
            {
                // The connection dialog shows a network destination as "name (address)", built
                // from the entry added above.
                Assert.Equal("dev (127.0.0.1)", TestUtil.Field<TextBox>(con, "txtDest").Text);
                Assert.Equal(Resources.FormConnection_Type_Network, TestUtil.Field<TextBox>(con, "txtType").Text);
            }
        }

        [Fact]
        public void TypedSerialPortIsStoredAndShown()
        {
            using (FormConnectionSetting dlg = new FormConnectionSetting(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N))
            {
                TestUtil.Field<RadioButton>(dlg, "rdoUsb").Checked = true;
                // The text is typed into the combo box rather than picked from its list, and it is
                // still accepted and stored as the serial port.
                TestUtil.Field<ComboBox>(dlg, "cmbUsbCom").Text = "/tmp/ttyDL30";
                Assert.Empty(TestUtil.AnswerDialogs(() => TestUtil.Click(dlg, "btnOK_Click")));
            }
            Assert.True(GlobalConstant.USE_USB_COM);
            using (FormConnection con = new FormConnection())
            {
                Assert.Equal("/tmp/ttyDL30", TestUtil.Field<TextBox>(con, "txtDest").Text);
            }
            // With no port chosen the destination stays empty.
            GlobalConstant.SELECTED_USB_COM = "";
            using (FormConnection con = new FormConnection())
            {
                Assert.Equal("", TestUtil.Field<TextBox>(con, "txtDest").Text);
            }
        }

        [Fact]
        public void MissingEntryBadPortAndDuplicateNameAreRefused()
        {
            using (FormConnectionSetting dlg = new FormConnectionSetting(PRJ_DEV_TYPE.PRJ_DEV_TYPE_N))
            {
                TestUtil.Field<RadioButton>(dlg, "rdoNetwork").Checked = true;
                // With no entry added, OK refuses first for the missing address, before the port
                // is looked at.
                Assert.Equal(new[] { Resources.ErrorMessage_SelectConnectionAddress }, TestUtil.AnswerDialogs(() => TestUtil.Click(dlg, "btnOK_Click")));
                addEntry(dlg, "dev", "127.0.0.1");
                // The second entry differs only in its address, yet it is refused because the name
                // "dev" is already present.
                Assert.Equal(new[] { Resources.FormNetworkList_Duplicated }, TestUtil.AnswerDialogs(() => addEntry(dlg, "dev", "127.0.0.2")));
                // Port 0 is below the accepted range, so OK fails again and the dialog result does
                // not become OK.
                TestUtil.Field<TextBox>(dlg, "txtPort").Text = "0";
                Assert.Equal(new[] { Resources.ErrorMessage_OutOfRangePortNo }, TestUtil.AnswerDialogs(() => TestUtil.Click(dlg, "btnOK_Click")));
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            }
            // OK never succeeded, so the entry added inside the dialog was not written to the
            // global network list.
            Assert.Empty(GlobalConstant.NETWORK_LIST);
        }
    }
}
