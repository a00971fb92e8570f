/*
 * Drives the maintenance form through one machine's record. It enters a machine, chooses a cycle
 * and plan date, starts, judges test values against limits, and sets results and item remarks. It
 * then saves, finishes, rejects and approves, and reads back the rows each step writes. For status
 * in G_MACHINE_MT_STATUS, the tests expect 0 for a record shown as New, 1 after Save, 2 after
 * Finish and for a record shown as Complete, 3 after Reject and 4 after Approve. Order W1 with
 * machines M1 and M2 and the Daily plan date 2026/12/14 carries most checks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MachineMaintaindll.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Multi-line messages are compared with their lines joined by Environment.NewLine.
        /// </summary>
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void EnterMachine_LoadsMachinePlanAndCycles()
        {
            using (Ui ui = new Ui())
            {
                // M1's plan label reads TypePlan and no cycle is chosen yet, so SelectedIndex
                // stays -1.
                Assert.Empty(ui.EnterMachine("W1", "M1"));
                Assert.Equal(new[] { "Lathe one", "Lathe", "TypePlan" }, new[] { "LabMachineName", "LabMachineType", "LabPlanName" }.Select(s => ui.Ctl<Label>(s).Text));
                Assert.Equal(new[] { "Daily", "Weekly", "Exceptional" }, ui.Ctl<ComboBox>("combCycle").Items.Cast<string>());
                Assert.Equal(-1, ui.Ctl<ComboBox>("combCycle").SelectedIndex);

                // For M2 the plan label reads OwnPlan, Daily is already chosen, and Save and
                // Finish are expected to be disabled.
                Assert.Empty(ui.EnterMachine("W1", "M2"));
                Assert.Equal("OwnPlan", ui.Ctl<Label>("LabPlanName").Text);
                Assert.Equal("Daily", ui.Ctl<ComboBox>("combCycle").Text);
                Assert.False(ui.Ctl<Button>("btnSave").Enabled || ui.Ctl<Button>("btnFinish").Enabled);

                // M4 has no machine type, so its type label is empty and its plan label N/A;
                // Exceptional is chosen, its first item is B-b rather than A-a, and Save is
                // enabled.
                Assert.Empty(ui.EnterMachine("W1", "M4"));
                Assert.Equal(new[] { "No type", "", "N/A" }, new[] { "LabMachineName", "LabMachineType", "LabPlanName" }.Select(s => ui.Ctl<Label>(s).Text));
                Assert.Equal("Exceptional", ui.Ctl<ComboBox>("combCycle").Text);
                Assert.Equal("B-b", ui.Item(0).lablItemName.Text);
                Assert.True(ui.Ctl<Button>("btnSave").Enabled);
            }
        }

        [Fact]
        public void EnterMachine_RefusesWhatCannotBeMaintained()
        {
            using (Ui ui = new Ui())
            {
                // MZ and MX both give Data Error; M6 is refused as not in W1, M5 as already
                // approved, and W2 as an order that is not offline.
                Assert.Equal("Data Error" + NL + "Machine Code", ui.EnterMachine("W1", "MZ").Single());
                Assert.Equal("Data Error" + NL + "Machine Code", ui.EnterMachine("W1", "MX").Single());
                Assert.Equal("Machine not in this Work Order", ui.EnterMachine("W1", "M6").Single());
                Assert.Equal("Had Approved", ui.EnterMachine("W1", "M5").Single());
                Assert.Equal("Wo Status must be offline", ui.EnterMachine("W2", "M1").Single());
                // After a refusal the machine name label is back at N/A.
                Assert.Equal("N/A", ui.Ctl<Label>("LabMachineName").Text);
            }
        }

        [Fact]
        public void SearchMachine_ListsOpenMachinesOfTheOrder()
        {
            using (Ui ui = new Ui())
            {
                string[] aListed = null;
                ui.Ctl<TextBox>("editWo").Text = "W1";
                ui.Ctl<TextBox>("editMachineCode").Text = "M";
                Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnSearchMachine")), f =>
                {
                    DataGridView dgv = ((DalsadexFilter.fFilter)f).dgvData;
                    // M4 has no type, so nothing follows the space in its entry; M5 and M6,
                    // refused above, are not listed.
                    aListed = dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["MACHINE_CODE"].Value + " " + r.Cells["MACHINE_TYPE_NAME"].Value).ToArray();
                    // Row 1 is M2, so its name, Lathe two, is expected in the label after the
                    // dialog closes.
                    dgv.CurrentCell = dgv.Rows[1].Cells[0];
                    return DialogResult.OK;
                });
                Assert.Equal(new[] { "M1 Lathe", "M2 Lathe", "M4 " }, aListed);
                Assert.Equal("Lathe two", ui.Ctl<Label>("LabMachineName").Text);
            }
        }

        [Fact]
        public void ChooseCycle_ListsOpenPlanDates()
        {
            using (Ui ui = new Ui())
            {
                ui.EnterMachine("W1", "M1");
                ComboBox combCycle = ui.Ctl<ComboBox>("combCycle"), combPlanDate = ui.Ctl<ComboBox>("combPlanDate");
                // Index 0 (Daily) offers two open plan dates in the combo box; for index 1
                // (Weekly) the combo is hidden and LabPlanDate shows 2026/12/14 instead.
                combCycle.SelectedIndex = 0;
                Assert.Equal(new[] { "2026/12/14", "2026/12/21" }, combPlanDate.Items.Cast<string>());
                Assert.True(combPlanDate.Visible && !ui.Ctl<Label>("LabPlanDate").Visible);
                combCycle.SelectedIndex = 1;
                Assert.False(combPlanDate.Visible);
                Assert.True(ui.Ctl<Label>("LabPlanDate").Visible);
                Assert.Equal("2026/12/14", ui.Ctl<Label>("LabPlanDate").Text);
            }
        }

        [Fact]
        public void ChoosePlanDate_ShowsRecordItemsAndButtonsByStatus()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14", false);
                Assert.Equal("New", ui.Ctl<Label>("LabStatusName").Text);
                Assert.Equal("SOP daily", ui.Ctl<RichTextBox>("memoSOP").Text);
                // For these four items, tableLayout is expected to hold forty controls.
                Assert.Equal(8 * 5, ui.Ctl<TableLayoutPanel>("tableLayout").Controls.Count);
                Assert.Equal(new[] { "A-a", "B-b", "C-c", "D-d" }, ui.Form.tControlAdd.Select(t => t.lablItemName.Text));
                // Limits read as low-high with either side left blank. A bare dash sets no limit,
                // -60 sets only a high of 60 and 5- only a low of 5, as the judging test below
                // bears out.
                Assert.Equal(new[] { "1.5-3.0", "-", "-60", "5-" }, ui.Form.tControlAdd.Select(t => t.editLimit.Text));
                // aOld keeps a table control and a value box from the first load, so the next load
                // can be checked for disposing them.
                Control[] aOld = { ui.Ctl<TableLayoutPanel>("tableLayout").Controls[0], ui.Item(0).editTestValue };
                Assert.True(ui.Ctl<Button>("btnStart").Enabled);
                Assert.False(ui.Ctl<Button>("btnSave").Enabled || ui.Ctl<Button>("btnApprove").Enabled);

                // The Exceptional record for 2026/12/15 has only item D-d, and the controls of the
                // Daily record are disposed rather than kept.
                ui.Load("W1", "M1", "Exceptional", "2026/12/15", false);
                Assert.Equal("D-d", ui.Item(0).lablItemName.Text);
                Assert.Single(ui.Form.tControlAdd);
                Assert.All(aOld, c => Assert.True(c.IsDisposed));

                ui.Load("W1", "M2", "Daily", "2026/12/14", false);
                Assert.Equal("Complete", ui.Ctl<Label>("LabStatusName").Text);
                // A completed record shows its maintenance time, then two spaces, then the user.
                Assert.Equal("2026/12/14 09:30:00  Tina", ui.Ctl<Label>("LabMaintainDate").Text);
                Assert.Equal(new[] { "70", "NG", "hot" }, new[] { ui.Item(2).editTestValue.Text, ui.Item(2).sResult, ui.Item(2).MemoRemark.Text });
                // ImageIndex 3 marks the remark button of an item that has a remark, as item 2 has
                // hot here; the remark test expects the same image once a remark is saved.
                Assert.Equal(3, ui.Item(2).btnItemRemark.ImageIndex);
                // A Complete record is expected to be approvable or rejectable, but not startable
                // again.
                Assert.True(ui.Ctl<Button>("btnApprove").Enabled && ui.Ctl<Button>("btnReject").Enabled);
                Assert.False(ui.Ctl<Button>("btnStart").Enabled);
            }
        }

        [Fact]
        public void Start_UnlocksItemsAndFocusesFirstValue()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14", false);
                // Before Start the value boxes are read-only. Start unlocks them, the result check
                // boxes, Finish and the result radio buttons, and then focuses item 0's value.
                Assert.True(ui.Item(0).editTestValue.ReadOnly);
                Ui.Click(ui.Ctl<Button>("btnStart"));
                Assert.False(ui.Item(0).editTestValue.ReadOnly);
                Assert.True(ui.Item(1).chkbResult.Enabled && ui.Ctl<Button>("btnFinish").Enabled && ui.Ctl<RadioButton>("rdbtnNG").Enabled);
                Assert.Same(ui.Item(0).editTestValue, ui.Form.ActiveControl);
            }
        }

        [Fact]
        public void TestValue_TakesDigitsOnlyAndIsJudgedAgainstLimits()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14");
                TextBox editA = ui.Item(0).editTestValue;
                // The expected characters show x refused as '\0', while the dot, backspace and
                // digit pass through.
                Assert.Equal("\0.\b5", new string(new[] { 'x', '.', '\b', '5' }.Select(c => Ui.Key(editA, c)).ToArray()));

                Func<int, string, string> Judge = (i, s) => { Ui.Type(ui.Item(i).editTestValue, s); return ui.Item(i).sResult; };
                // Text that does not read as one number, such as 1.2.3 or a lone dot, leaves the
                // result empty.
                Assert.Equal(new[] { "", "" }, new[] { Judge(0, "1.2.3"), Judge(0, ".") });
                // Item 0's limits are 1.5-3.0: 3.2 lies above and is NG, 2 lies inside and is OK,
                // and 1 lies below and is NG.
                Assert.Equal("NG", Judge(0, "3.2"));
                // An NG result turns the item name red and an OK one turns it back to black.
                Assert.Equal(Color.Red.ToArgb(), ui.Item(0).lablItemName.ForeColor.ToArgb());
                // After item 0's value is judged, focus is expected on item 2's value, passing
                // over item 1, whose limit is a bare dash.
                Assert.Same(ui.Item(2).editTestValue, ui.Form.ActiveControl);
                Assert.Equal("OK", Judge(0, "2"));
                Assert.Equal(Color.Black.ToArgb(), ui.Item(0).lablItemName.ForeColor.ToArgb());
                Assert.Equal("NG", Judge(0, "1"));
                // Item 2 has only a high of 60, so 70 is NG and 50 OK; item 3 has only a low of 5,
                // so 4 is NG and 6 OK.
                Assert.Equal(new[] { "NG", "OK" }, new[] { Judge(2, "70"), Judge(2, "50") });
                Assert.Equal(new[] { "NG", "OK" }, new[] { Judge(3, "4"), Judge(3, "6") });
            }
        }

        [Fact]
        public void Results_SetByHandAndForAllItems()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14");
                CheckBox chkb = ui.Item(1).chkbResult;
                string[] aResults = Enumerable.Range(0, 3).Select(i =>
                {
                    // Each click moves the three-state box on. CheckState Unchecked (0) is
                    // expected to mean no result, Checked (1) OK and Indeterminate (2) NG.
                    Ui.Click(chkb);
                    Assert.Equal(new[] { "", "OK", "NG" }[(int)chkb.CheckState], ui.Item(1).sResult);
                    return ui.Item(1).sResult;
                }).ToArray();
                // Sorting the three results shows that three clicks in a row pass through each
                // state exactly once.
                Assert.Equal(new[] { "", "NG", "OK" }, aResults.OrderBy(s => s));
                // Each radio button sets one result on every item: NG, OK, or none.
                foreach (var r in new[] { Tuple.Create("rdbtnNG", "NG"), Tuple.Create("rdbtnOK", "OK"), Tuple.Create("rdbtnNone", "") })
                {
                    Ui.Click(ui.Ctl<RadioButton>(r.Item1));
                    Assert.All(ui.Form.tControlAdd, t => Assert.Equal(r.Item2, t.sResult));
                }
            }
        }

        [Fact]
        public void ItemRemark_EditedInFMemoAfterStart()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14", false);
                // The handler gives Cancel when the memo is read-only. Otherwise PerformClick runs
                // fMemo's own handlers: OK copies memo1 into sRemark and sets DialogResult OK,
                // while Cancel's DialogResult property sets the form's result to Cancel.
                Func<string, Func<Form, DialogResult>> Edit = sButton => f =>
                {
                    fMemo m = (fMemo)f;
                    if (m.memo1.ReadOnly) return DialogResult.Cancel;
                    m.memo1.Text = "Leak fixed";
                    m.Controls.OfType<Button>().First(b => b.Text == sButton).PerformClick();
                    return m.DialogResult;
                };
                Button btnRemark = ui.Item(0).btnItemRemark;
                // Before Start the item's remark is expected to stay empty, whatever the dialog
                // gives back.
                Assert.Equal(new[] { "A-a" }, Ui.Dialogs(() => Ui.Click(btnRemark), Edit("OK")));
                Assert.Equal("", ui.Item(0).sItemRemark);
                Ui.Click(ui.Ctl<Button>("btnStart"));
                Ui.Dialogs(() => Ui.Click(btnRemark), Edit("Cancel"));
                // After Start, a cancelled edit leaves no remark and image 4; a saved one fills
                // both sItemRemark and the item's MemoRemark and switches the button to image 3.
                Assert.Equal(4, btnRemark.ImageIndex);
                Ui.Dialogs(() => Ui.Click(btnRemark), Edit("OK"));
                Assert.Equal(new[] { "Leak fixed", "Leak fixed" }, new[] { ui.Item(0).sItemRemark, ui.Item(0).MemoRemark.Text });
                Assert.Equal(3, btnRemark.ImageIndex);
            }
        }

        [Fact]
        public void Save_WritesRecordItemsAndHistory()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14");
                // Only item 0 gets a value, and 2 lies within 1.5-3.0, so it is judged OK.
                Ui.Type(ui.Item(0).editTestValue, "2");
                ui.Ctl<RichTextBox>("memoRemark").Text = "Checked";
                // Save asks for confirmation first, then reports the machine code followed by Save
                // Finish.
                Assert.Equal(new[] { "Save ?", "M1" + NL + "Save Finish" }, Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnSave")), Ui.Yes, Ui.OK));
                // The status row is expected at status 1 with the form's remark and user 1; SEQID
                // is checked only for its form, twelve digits followed by a 1.
                Assert.Equal("1|Checked|1|true", Ui.Value("select MT_STATUS||'|'||MT_REMARK||'|'||UPDATE_USERID||'|'||(SEQID ~ '^[0-9]{12}1$') from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = 1"));
                Assert.Equal("1", Ui.Value("select count(*) from DALSADEX.G_MACHINE_MT_TRAVEL where REC_ID = 1 and MT_STATUS = '1'"));
                // Items with no value and no result are still written, with both fields left
                // empty.
                Assert.Equal("101:2:OK,102::,103::,104::", Ui.Value("select string_agg(ITEM_RECID||':'||ITEM_VALUE||':'||ITEM_RESULT, ',' order by ITEM_RECID) from DALSADEX.G_MACHINE_MT_ITEM where REC_ID = 1"));
                // One history row is expected for each of the four items.
                Assert.Equal("4", Ui.Value("select count(*) from DALSADEX.G_MACHINE_MT_ITEM_HT where REC_ID = 1"));
                // After saving, the machine code is cleared and the name label is reset to N/A.
                Assert.Equal(new[] { "", "N/A" }, new[] { ui.Ctl<TextBox>("editMachineCode").Text, ui.Ctl<Label>("LabMachineName").Text });
            }
        }

        [Fact]
        public void Save_NeedsValueAndResultTogether()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14");
                // A value with no result, and a result with no value, are each refused with the
                // item named in quotes; the status row stays at 0.
                ui.Item(0).editTestValue.Text = "2";
                Assert.Equal("Please choose Result" + NL + "\"A-a\"", Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnSave")), Ui.OK).Single());
                ui.Item(0).editTestValue.Text = "";
                Ui.Click(ui.Item(0).chkbResult);
                Assert.Equal("Value is empty" + NL + "\"A-a\"", Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnSave")), Ui.OK).Single());
                Assert.Equal("0", Ui.Value("select MT_STATUS from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = 1"));
            }
        }

        [Fact]
        public void Finish_NeedsEveryResultAndValue()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M1", "Daily", "2026/12/14");
                Button btnFinish = ui.Ctl<Button>("btnFinish");
                // Finish checks results first, naming A-a when none is chosen; once rdbtnOK sets
                // OK on every item, it names A-a again for the missing value.
                Assert.Equal("Please choose Result" + NL + "\"A-a\"", Ui.Dialogs(() => Ui.Click(btnFinish), Ui.OK).Single());
                Ui.Click(ui.Ctl<RadioButton>("rdbtnOK"));
                Assert.Equal("Value is empty" + NL + "\"A-a\"", Ui.Dialogs(() => Ui.Click(btnFinish), Ui.OK).Single());
                // Values go into items 0, 2 and 3 only, since item 1, with no limits, needs none;
                // 2, 50 and 6 all lie within their limits, so all four results stay OK.
                Ui.Type(ui.Item(0).editTestValue, "2");
                Ui.Type(ui.Item(2).editTestValue, "50");
                Ui.Type(ui.Item(3).editTestValue, "6");
                // Two dialogs, the question and the report, mean Finish went through, leaving the
                // record at 2 with four OK items.
                Assert.Equal(2, Ui.Dialogs(() => Ui.Click(btnFinish), Ui.Yes, Ui.OK).Count);
                Assert.Equal("2", Ui.Value("select MT_STATUS from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = 1"));
                Assert.Equal("4", Ui.Value("select count(*) from DALSADEX.G_MACHINE_MT_ITEM where REC_ID = 1 and ITEM_RESULT = 'OK'"));
            }
        }

        [Fact]
        public void Reject_SavesWithStatus3()
        {
            using (Ui ui = new Ui())
            {
                // M2's completed record is REC_ID 4; rejecting it sets the status to 3 and keeps
                // item 103's value, result and remark.
                ui.Load("W1", "M2", "Daily", "2026/12/14");
                Assert.Equal(new[] { "Reject ?", "M2" + NL + "Reject Finish" }, Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnReject")), Ui.Yes, Ui.OK));
                Assert.Equal("3", Ui.Value("select MT_STATUS from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = 4"));
                Assert.Equal("70:NG:hot", Ui.Value("select ITEM_VALUE||':'||ITEM_RESULT||':'||MT_REMARK from DALSADEX.G_MACHINE_MT_ITEM where REC_ID = 4 and ITEM_RECID = 103"));
            }
        }

        [Fact]
        public void Approve_ChangesMachineStatusAndClosesOrderWhenAllApproved()
        {
            using (Ui ui = new Ui())
            {
                ui.Load("W1", "M2", "Daily", "2026/12/14");
                // Approving M2 sets its record to 4 and the machine's current status to 0. W1
                // keeps order status 1 while M1's record in it is still New, whereas approving
                // W10's Weekly record moves W10 to 2.
                Assert.Equal(2, Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnApprove")), Ui.Yes, Ui.OK).Count);
                Assert.Equal("4", Ui.Value("select MT_STATUS from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = 4"));
                Assert.Equal("0", Ui.Value("select CURRENT_STATUS_ID from DALSADEX.G_MACHINE_STATUS where MACHINE_ID = 2"));
                Assert.Equal("1", Ui.Value("select WO_STATUS from DALSADEX.G_MACHINE_MT_WO where WO_NO = 'W1'"));

                ui.Load("W10", "M1", "Weekly", "2026/12/14");
                Assert.Equal(2, Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnApprove")), Ui.Yes, Ui.OK).Count);
                Assert.Equal("2", Ui.Value("select WO_STATUS from DALSADEX.G_MACHINE_MT_WO where WO_NO = 'W10'"));
            }
        }

        [Fact]
        public void Approve_RefusedForApprovedRecordOrWhenMachineStatusNotChanged()
        {
            using (Ui ui = new Ui())
            {
                // With a cycle chosen but no plan date loaded, Approve shows no dialog at all and
                // machine 1 keeps status 3.
                ui.EnterMachine("W1", "M1");
                ui.Ctl<ComboBox>("combCycle").SelectedIndex = 0;
                Assert.Empty(Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnApprove")), Ui.Yes, Ui.OK));
                Assert.Equal("3", Ui.Value("select CURRENT_STATUS_ID from DALSADEX.G_MACHINE_STATUS where MACHINE_ID = 1"));

                ui.Load("W1", "M2", "Daily", "2026/12/14");
                // Forcing the loaded status to 4 makes Approve refuse at once, before it asks for
                // confirmation.
                ui.Form.tMaintainData.g_sStatus = "4";
                Assert.Equal("Had Approved", Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnApprove")), Ui.OK).Single());

                ui.Load("W1", "M2", "Daily", "2026/12/14");
                // Removing machine status 0 from SYS_MACHINE_STATUS makes Approve fail after
                // confirmation: the record stays at 2, the machine at 3, and the travel table
                // stays empty.
                Ui.Sql("delete from DALSADEX.SYS_MACHINE_STATUS where STATUS_ID = 0");
                Assert.Equal(new[] { "Approve ?", "Machine status not defined: 0" }, Ui.Dialogs(() => Ui.Click(ui.Ctl<Button>("btnApprove")), Ui.Yes, Ui.OK));
                // This comma join has no (+), so ClientUtils.ToPostgres passes it on unchanged.
                Assert.Equal("2|3", Ui.Value("select MT_STATUS||'|'||CURRENT_STATUS_ID from DALSADEX.G_MACHINE_MT_STATUS a, DALSADEX.G_MACHINE_STATUS b where REC_ID = 4 and b.MACHINE_ID = 2"));
                Assert.Equal("0", Ui.Value("select count(*) from DALSADEX.G_MACHINE_MT_TRAVEL"));
            }
        }
    }
}
