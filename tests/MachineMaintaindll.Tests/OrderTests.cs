/*
 * Checks how the module opens and how a work order is entered. It covers the window title, the
 * buttons each test employee sees, the refusal of an unknown employee, the messages for an empty,
 * unknown or not-offline order, and the order search through the filter dialog. Each test opens
 * the form for one employee inside a using block and finds controls by their names.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MachineMaintaindll.Tests
{
    public class OrderTests
    {
        [Fact]
        public void Open_ShowsVersionAndButtonsByPrivilege()
        {
            // T1 is expected to see all four buttons, T2 only Save and Finish, and T3 only Approve
            // and Reject.
            using (Ui ui = new Ui("T1"))
            {
                // The expected title joins two values that Host.Program.OpenModule sets:
                // fFunctionName, and the FileVersion of the module's assembly, which it stores in
                // g_sFileVersion.
                Assert.Equal("Machine Maintain (1.0.0.0)", ui.Form.Text);
                Assert.True(new[] { "btnSave", "btnFinish", "btnApprove", "btnReject" }.All(s => ui.Ctl<Button>(s).Visible));
            }
            using (Ui ui = new Ui("T2"))
            {
                Assert.True(ui.Ctl<Button>("btnSave").Visible && ui.Ctl<Button>("btnFinish").Visible);
                Assert.False(ui.Ctl<Button>("btnApprove").Visible || ui.Ctl<Button>("btnReject").Visible);
            }
            using (Ui ui = new Ui("T3"))
            {
                Assert.False(ui.Ctl<Button>("btnSave").Visible || ui.Ctl<Button>("btnFinish").Visible);
                Assert.True(ui.Ctl<Button>("btnApprove").Visible && ui.Ctl<Button>("btnReject").Visible);
                // OpenModule finds no SYS_EMP row for T9, so it shows this text with Show_Message
                // type 0 and returns null instead of a form.
                Assert.Equal(new[] { "Unknown employee T9" }, Ui.Dialogs(() => Assert.Null(Host.Program.OpenModule("T9")), Ui.OK));
            }
        }

        [Fact]
        public void EnterWo_ChecksTheOrder()
        {
            using (Ui ui = new Ui())
            {
                // An empty order and an unknown one get different first lines, Data is null and
                // Data Error, each followed by the field name on its own line.
                Assert.Equal("Data is null" + System.Environment.NewLine + "Work Order", ui.EnterWo("").Single());
                Assert.Equal("Data Error" + System.Environment.NewLine + "Work Order", ui.EnterWo("W9").Single());
                // W2 exists but is refused for its status, while W1 is accepted with no message
                // and focus moves on to the machine code box.
                Assert.Equal("Wo Status must be offline", ui.EnterWo("W2").Single());
                Assert.Empty(ui.EnterWo("W1"));
                Assert.Same(ui.Ctl<TextBox>("editMachineCode"), ui.Form.ActiveControl);
            }
        }

        [Fact]
        public void SearchWo_ListsOfflineOrdersByPrefix()
        {
            using (Ui ui = new Ui())
            {
                // aListed is filled inside the handler, which runs while the filter dialog is
                // open.
                string[] aListed = null;
                ui.Ctl<TextBox>("editWo").Text = "W";
                var lSeen = Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnSearchWo")), f =>
                {
                    DataGridView dgv = ((DalsadexFilter.fFilter)f).dgvData;
                    // WO_NO and WO_STATUS work as cell names because ClientUtils.ExecuteSQL
                    // upper-cases the column names of the first table before the grid is bound to
                    // it.
                    aListed = dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["WO_NO"].Value + " " + r.Cells["WO_STATUS"].Value).ToArray();
                    // Making row 1 current and then returning OK chooses W10; fFilter's Choose
                    // likewise gives OK only when a current row exists.
                    dgv.CurrentCell = dgv.Rows[1].Cells[0];
                    return DialogResult.OK;
                });
                // W2, refused above for its status, is not listed.
                Assert.Equal(new[] { "W1 Offline", "W10 Offline" }, aListed);
                Assert.Equal(new[] { "Filter" }, lSeen);
                Assert.Equal("W10", ui.Ctl<TextBox>("editWo").Text);
                Assert.Same(ui.Ctl<TextBox>("editMachineCode"), ui.Form.ActiveControl);
            }
        }
    }
}
