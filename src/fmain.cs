/*
 * Drives a maintenance entry screen that fills in one maintenance record for one machine in one
 * work order. The user enters a work order, which must have status "1", then a machine code. The
 * machine's cycles that are not yet approved fill combCycle, picking a cycle fills the plan dates,
 * and picking a date loads that record's status, remark and item grid. ShowMaintainItem builds one
 * row of controls per item in tableLayout and keeps them in tControlAdd; each control's 1-based
 * Tag links its events back to the matching entry. tMaintainData carries the chosen IDs between
 * handlers, with "0" meaning none. btnExecute_Click writes the new status and items, copies them
 * to history, and can close the work order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.OracleClient;
using DalsadexClass;
namespace MachineMaintaindll
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Static, so every instance of the form shares it; filled in fMain_Load and used for
        /// privilege lookups and as the user ID written in UPDATE_USERID and TEMPID.
        /// </summary>
        public static string g_sUserID = "";
        public static string g_sUserNo = "";
        /// <summary>
        /// Program and function names from ClientUtils, filled in fMain_Load and passed to
        /// GetPrivilege in check_privilege.
        /// </summary>
        string g_sProgram;
        string g_sFunction;
        /// <summary>
        /// Shared result holder that nearly every query overwrites, so a value needed later must be
        /// read out before the next ExecuteSQL call, as combPlanDate_SelectedIndexChanged does with
        /// MT_STATUS.
        /// </summary>
        DataSet dsTemp;
        /// <summary>
        /// Shared SQL text, rebuilt by each method just before it runs a query.
        /// </summary>
        string sSQL;
        /// <summary>
        /// Set true only by editWo_KeyPress once the work order exists and has status "1"; every
        /// key press in either edit box resets it to false first.
        /// </summary>
        bool g_bCheckWo;
        /// <summary>
        /// IDs of the current selection, all held as strings, where "0" means nothing chosen;
        /// ClearData resets all six and ClearCycleData resets the cycle, record and status.
        /// </summary>
        public struct TMTData
        {
            public string g_sPlanID;
            public string g_sCycleID;
            public string g_sMachineID;
            public string g_sMachineTypeID;
            /// <summary>
            /// REC_ID of the G_MACHINE_MT_STATUS row being edited; it is the key for every update,
            /// delete, insert and history copy in btnExecute_Click.
            /// </summary>
            public string g_sRecID;
            /// <summary>
            /// MT_STATUS of the loaded record: 0 New, 1 Pending, 2 Complete awaiting approval, 3
            /// running, 4 Approve; ShowButtonEnabled reads it to decide which buttons work.
            /// </summary>
            public string g_sStatus;
        }
        public TMTData tMaintainData;
        /// <summary>
        /// Links one item row of the grid to its controls and values; ShowMaintainItem fills it,
        /// and ClearMaintainItem drops the entries when it disposes the controls.
        /// </summary>
        public struct TControlData
        {
            public Label lablItemName;
            /// <summary>
            /// Set only when bHasValue is true; for other items it stays null, which is why every
            /// access to it is guarded by bHasValue.
            /// </summary>
            public TextBox editTestValue;
            public RichTextBox MemoRemark;
            /// <summary>
            /// Read-only box holding LCL + "-" + UCL; EditTestValueOnKeyPress splits it back into
            /// the two limits.
            /// </summary>
            public TextBox editLimit;
            public string sItemRECID;
            /// <summary>
            /// True when the item's ITEM_VALUETYPE is "Y", meaning the item takes a typed numeric
            /// value as well as a result.
            /// </summary>
            public bool bHasValue;
            public string sValueType;
            /// <summary>
            /// "OK", "NG" or "" taken from chkbResult's state by CheckBoxResult_CheckStateChanged;
            /// btnExecute_Click writes it as ITEM_RESULT.
            /// </summary>
            public string sResult;
            /// <summary>
            /// Item remark as stored; ButtonRemarkClick edits it and copies it to MemoRemark for
            /// display.
            /// </summary>
            public string sItemRemark;
            public Button btnItemRemark;
            /// <summary>
            /// Three-state result toggle; its Enabled flag also serves as the row's lock that the
            /// key and remark handlers check.
            /// </summary>
            public CheckBox chkbResult;
        }
        /// <summary>
        /// Entry i belongs to the controls whose Tag is i + 1; null until the grid is first built,
        /// and an empty array after ClearMaintainItem.
        /// </summary>
        public TControlData[] tControlAdd;

        public fMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Visibility is set here from privileges, while Enabled is set later by the record status;
        /// a button needs both to be usable. Save and Finish need level 1 or more on this program's
        /// function; Approve and Reject need it on the "Maintain Approve" function.
        /// </summary>
        public void check_privilege()
        {
            int iPrivilege = ClientUtils.GetPrivilege(
               g_sUserID, g_sFunction, g_sProgram);
            btnSave.Visible = iPrivilege >= 1;
            btnFinish.Visible = iPrivilege >= 1;
            int iPrivilege2 = ClientUtils.GetPrivilege(
               g_sUserID, "Maintain Approve", g_sProgram);
            btnApprove.Visible = iPrivilege2 >= 1;
            btnReject.Visible = iPrivilege2 >= 1;

        }
        /// <summary>
        /// Applies the language texts and background images, then takes the login data before
        /// check_privilege, because check_privilege reads g_sUserID, g_sFunction and g_sProgram.
        /// </summary>
        private void fMain_Load(object sender, EventArgs e)
        {
            DalsadexCommon.SetLanguageControl(this);
            panel3.BackgroundImage = ClientUtils.LoadImage("ImgButton.jpg");
            panel3.BackgroundImageLayout = ImageLayout.Stretch;

            panel2.BackgroundImage = ClientUtils.LoadImage("ImgMain.jpg");
            panel2.BackgroundImageLayout = ImageLayout.Stretch;

            panelStart.BackgroundImage = ClientUtils.LoadImage("ImgFilter.jpg");
            panelStart.BackgroundImageLayout = ImageLayout.Stretch;

            this.BackgroundImage = ClientUtils.LoadImage("ImgMain.jpg");
            this.BackgroundImageLayout = ImageLayout.Stretch;


            // Appends the file version in brackets to the window title.
            this.Text = this.Text + " (" + DalsadexCommon.g_sFileVersion + ")";

            // These must be filled before check_privilege below, or the privilege lookup runs with
            // empty IDs.
            g_sUserID = ClientUtils.UserPara1;
            g_sUserNo = ClientUtils.fLoginUser;
            g_sFunction = ClientUtils.fFunctionName;
            g_sProgram = ClientUtils.fProgramName;

            check_privilege();
            // Leaves the form empty; tControlAdd stays null here, which is why later loops test it
            // for null.
            ClearData();

            tableLayout.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Fills the filter dialog with machine codes that start with the typed text. The text is
        /// joined into the SQL with each quote doubled, so a code containing ' still forms valid
        /// SQL.
        /// </summary>
        private void btnSearchMachine_Click(object sender, EventArgs e)
        {
            sSQL = "Select a.MACHINE_CODE,a.MACHINE_DESC,b.Machine_Type_Name "
                 + "From DALSADEX.SYS_MACHINE a "
                 + "     ,DALSADEX.SYS_MACHINE_TYPE b "
                 + "Where a.MACHINE_CODE Like '" + editMachineCode.Text.Replace("'", "''") + "%' "
                 + "and a.Enabled = 'Y' "
                 + "and a.Machine_Type_ID = b.Machine_Type_ID(+) ";

            // With a work order typed, only machines that have a record in that order not yet at
            // status 4 are listed.
            if(!string.IsNullOrEmpty(editWo.Text))
            {
                sSQL = sSQL + "and a.Machine_ID in (Select Machine_id from DALSADEX.G_MACHINE_MT_STATUS  where WO_NO = '" + editWo.Text.Replace("'", "''") + "'  and MT_STATUS <> '4'  ) ";
            }
            sSQL = sSQL + "Order By a.MACHINE_CODE ";
            DalsadexFilter.fFilter f = new DalsadexFilter.fFilter();
            f.sSQL = sSQL;
            // On OK the chosen code is written to the box and an Enter is simulated, so the
            // machine loads through the same path as typing it.
            if (f.ShowDialog() == DialogResult.OK)
            {
                editMachineCode.Text = f.dgvData.CurrentRow.Cells["MACHINE_CODE"].Value.ToString();
                // Character 13 is Enter, the only key on which editMachineCode_KeyPress goes past
                // its clearing step.
                KeyPressEventArgs ee = new KeyPressEventArgs((char)13);
                editMachineCode_KeyPress(sender, ee);
            }
        }
        /// <summary>
        /// Full reset of the selection: IDs back to "0", labels to "N/A" or empty, all four combo
        /// lists emptied and the item grid removed. Both edit boxes call it on every key press, so
        /// typing any character drops what was loaded.
        /// </summary>
        void ClearData()
        {
            tMaintainData.g_sMachineID = "0";
            tMaintainData.g_sMachineTypeID = "0";
            tMaintainData.g_sCycleID = "0";
            tMaintainData.g_sPlanID = "0";
            tMaintainData.g_sRecID = "0";
            tMaintainData.g_sStatus = "0";
            LabMachineName.Text = "N/A";
            LabMachineType.Text = "";
            LabStatusName.Text = "N/A";
            LabPlanName.Text = "N/A";
            LabPlanDate.Text = "";
            LabMaintainDate.Text = "";
            memoRemark.Clear();
            memoSOP.Clear();
            combCycle.Items.Clear();
            combCycleID.Items.Clear();
            combPlanDate.Items.Clear();
            combPlanRecID.Items.Clear();
            ClearMaintainItem();

        }
        /// <summary>
        /// Narrower reset used when the cycle changes: the machine, type and plan stay, while the
        /// record, status, remarks, SOP and item grid are cleared. The plan-date lists are emptied
        /// separately by combCycle_SelectedIndexChanged.
        /// </summary>
        void ClearCycleData()
        {
            tMaintainData.g_sCycleID = "0";
            tMaintainData.g_sRecID = "0";
            tMaintainData.g_sStatus = "0";
            LabStatusName.Text = "N/A";
            LabPlanDate.Text = "";
            memoRemark.Clear();
            memoSOP.Clear();
            ClearMaintainItem();
        }
        /// <summary>
        /// Every key clears the form, but only Enter loads the machine. The machine must exist and
        /// be enabled and must have records in the work order; its open cycles then fill the cycle
        /// list, and with one cycle and one date the record loads at once.
        /// </summary>
        private void editMachineCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            ClearData();
            g_bCheckWo = false;
            string sRes;
            int iInd;
            if (e.KeyChar != (char)13)
                return;
            // The flag was reset just above, so this branch runs on every Enter and checks the
            // work order again through editWo_KeyPress; loading goes on only when that call sets
            // the flag.
            if (g_bCheckWo == false)
            {
                KeyPressEventArgs ee = new KeyPressEventArgs((char)13);
                editWo_KeyPress(editWo, ee);
                if (g_bCheckWo == false) return;

            }
            // The outer join to the type table keeps machines that have no type, whose type name
            // is then empty.
            sSQL = "SELECT a.*,b.machine_type_name "
                 + "FROM DALSADEX.SYS_MACHINE a "
                 + "   ,DALSADEX.SYS_MACHINE_TYPE b "
                 + "WHERE a.MACHINE_CODE = :MACHINE_CODE "
                 + "AND a.ENABLED = 'Y' "
                 + "AND a.machine_type_id = b.machine_type_id(+) ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_CODE", editMachineCode.Text }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            // An unknown or disabled code shows the translated "Data Error" with the field caption
            // and selects the text for retyping.
            if (dsTemp.Tables[0].Rows.Count == 0)
            {
                sRes = DalsadexCommon.SetLanguage("Data Error") + Environment.NewLine + LabMachineCode.Text;
                DalsadexCommon.Show_Message(sRes, 0);
                editMachineCode.Focus();
                editMachineCode.SelectAll();
                return;
            }

            LabMachineName.Text = dsTemp.Tables[0].Rows[0]["MACHINE_DESC"].ToString();
            LabMachineType.Text = dsTemp.Tables[0].Rows[0]["MACHINE_TYPE_NAME"].ToString();
            // The machine and type IDs kept here feed Show_Plan, the cycle query below and the
            // use-cycle lookup in combPlanDate_SelectedIndexChanged.
            tMaintainData.g_sMachineID = dsTemp.Tables[0].Rows[0]["MACHINE_ID"].ToString();
            tMaintainData.g_sMachineTypeID = dsTemp.Tables[0].Rows[0]["MACHINE_TYPE_ID"].ToString();
            //========================================
            combCycle.Items.Clear();
            combCycleID.Items.Clear();

            // Lists this machine's records in the work order with their cycles. A record whose
            // cycle_id has no match in the cycle table gets cycle_id 0, the name 'Exceptional' and
            // sort key 999999999, so it comes last.
            sSQL = "select a.MT_STATUS"
                 + "       ,nvl(b.cycle_id,0) cycle_id "
                 + "       ,nvl(b.sort_index,999999999) cycle_sort "
                 + "       ,nvl(b.cycle_name,'Exceptional') cycle_name "
                 + "  from dalsadex.G_MACHINE_MT_STATUS a "
                 + "      ,dalsadex.sys_machine_mt_cycle b "
                 + "  where a.wo_no = :WO_NO "
                 + "  and a.machine_id = :MACHINE_ID "
                 + "  and a.cycle_id = b.cycle_id(+) " //Exceptional
                 + "  order by cycle_sort ";
            object[][] Params2 = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "WO_NO", editWo.Text }
                ,new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_ID", tMaintainData.g_sMachineID }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params2);
            // No row means the machine has no record in this work order.
            if (dsTemp.Tables[0].Rows.Count == 0)
            {
                sRes = DalsadexCommon.SetLanguage("Machine not in this Work Order");
                DalsadexCommon.Show_Message(sRes, 0);
                editMachineCode.Focus();
                editMachineCode.SelectAll();
                return;
            }
            // This message appears only when the single record is approved; with several records
            // all at status 4 the cycle list just stays empty.
            if (dsTemp.Tables[0].Rows.Count == 1
                && dsTemp.Tables[0].Rows[0]["MT_STATUS"].ToString() == "4")
            {
                DalsadexCommon.Show_Message("Had Approved", 0);
                return;
            }
            // Adds each cycle that has a record not at status 4, once only; two open records in
            // one cycle give one entry, and their dates are listed when the cycle is chosen.
            for (iInd = 0; iInd <= dsTemp.Tables[0].Rows.Count - 1; iInd++)
            {
                if (dsTemp.Tables[0].Rows[iInd]["MT_STATUS"].ToString() != "4" &&
                    combCycleID.Items.IndexOf(dsTemp.Tables[0].Rows[iInd]["cycle_id"].ToString()) == -1)
                {//status <> Approve      
                    // combCycle holds the translated name and combCycleID holds the ID at the same
                    // index, so a SelectedIndex in one maps to the other.
                    combCycle.Items.Add(DalsadexCommon.SetLanguage(dsTemp.Tables[0].Rows[iInd]["cycle_name"].ToString()));
                    combCycleID.Items.Add(dsTemp.Tables[0].Rows[iInd]["cycle_id"].ToString());
                }
            }

            // Show_Plan depends on the machine and type IDs set above.
            Show_Plan();

            // Setting SelectedIndex raises combCycle_SelectedIndexChanged, which can go on to
            // select a single date and load the record before the Start check below.
            if (combCycle.Items.Count == 1)
                combCycle.SelectedIndex = 0;

            // Start is run right away, so the item controls are unlocked as soon as a machine
            // loads, unless the record's status has disabled Start (Complete or Approve).
            if (btnStart.Enabled)
                btnStart_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Maps the chosen index to its cycle ID, clears the cycle data, then lists the open
        /// records of that machine, work order and cycle as date and REC_ID pairs.
        /// </summary>
        private void combCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClearCycleData();
            // SelectedIndex is -1 while the list is being emptied, and then only the clear above
            // runs.
            if (combCycle.SelectedIndex == -1) return;
            tMaintainData.g_sCycleID = combCycleID.Items[combCycle.SelectedIndex].ToString();

            combPlanDate.Items.Clear();
            combPlanRecID.Items.Clear();

            // PLAN_DATE is stored as yyyymmddhh24miss text and shown as yyyy/mm/dd; records at
            // status 4 are left out.
            sSQL = " select REC_ID,TO_CHAR(TO_DATE(PLAN_DATE,'yyyymmddhh24miss'),'yyyy/mm/dd') PLANDATE from dalsadex.G_MACHINE_MT_STATUS "
                 + " where wo_no = :WO_NO "
                 + " and machine_id = :MACHINE_ID "
                 + " and cycle_id = :CYCLE_ID "
                 + " and MT_STATUS <> '4' "; //Approve
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "WO_NO", editWo.Text }
                ,new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_ID", tMaintainData.g_sMachineID }
                ,new object[] { ParameterDirection.Input, OracleType.VarChar, "CYCLE_ID", tMaintainData.g_sCycleID }
            };

            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            // With no open record the date list stays empty and no record loads.
            if (dsTemp.Tables[0].Rows.Count == 0) return;

            for (int iInd = 0; iInd <= dsTemp.Tables[0].Rows.Count - 1; iInd++)
            {
                // combPlanDate and combPlanRecID are filled in the same order, so the date at an
                // index has its REC_ID at the same index.
                combPlanDate.Items.Add(dsTemp.Tables[0].Rows[iInd]["PLANDATE"].ToString());
                combPlanRecID.Items.Add(dsTemp.Tables[0].Rows[iInd]["REC_ID"].ToString());
            }
            // A single date is selected at once, which loads the record through
            // combPlanDate_SelectedIndexChanged; the combo is then hidden and LabPlanDate shows
            // the date.
            if (combPlanDate.Items.Count == 1)
            {
                combPlanDate.SelectedIndex = 0;
                combPlanDate.Visible = false;
            }
            else
                combPlanDate.Visible = true;
            // The label and the combo are never shown together: the label only when there is a
            // single date.
            LabPlanDate.Visible = !(combPlanDate.Visible);
        }

        /// <summary>
        /// Loads the chosen record's plan date, remark, status name, and last update time with the
        /// user's name, then builds the item grid and sets the buttons for its status.
        /// </summary>
        private void combPlanDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sMcCycleID;
            if (combPlanDate.SelectedIndex == -1) return;
            tMaintainData.g_sRecID = combPlanRecID.Items[combPlanDate.SelectedIndex].ToString();

            // The outer join to the employee table leaves EMP_NAME empty when the updating user
            // has no match, so the date label then ends in two spaces.
            sSQL = " select a.*,b.emp_name,to_char(a.update_time,'yyyy/mm/dd hh24:mi:ss') StatusDate "
                 + "        ,DALSADEX.SJ_MT_MTStatus_Result(MT_STATUS) MTSTATUS_NAME "
                 + "        ,TO_CHAR(TO_DATE(a.PLAN_DATE,'yyyymmddhh24miss'),'yyyy/mm/dd') PLANDATE "
                 + "from dalsadex.G_MACHINE_MT_STATUS a "
                 + "      ,dalsadex.SYS_EMP b "
                 + "  where a.REC_ID = :REC_ID "
                 + "  and a.update_userid = b.emp_id(+) ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "REC_ID", tMaintainData.g_sRecID }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);

            LabPlanDate.Text = dsTemp.Tables[0].Rows[0]["PLANDATE"].ToString();
            memoRemark.Text = dsTemp.Tables[0].Rows[0]["MT_REMARK"].ToString();
            LabStatusName.Text = dsTemp.Tables[0].Rows[0]["MTSTATUS_NAME"].ToString();
            LabMaintainDate.Text = dsTemp.Tables[0].Rows[0]["StatusDate"].ToString()
                 + "  " + dsTemp.Tables[0].Rows[0]["EMP_NAME"].ToString();
            // Read now because the use-cycle query below replaces dsTemp.
            tMaintainData.g_sStatus = dsTemp.Tables[0].Rows[0]["MT_STATUS"].ToString();
            //0:New1:Pending 2為Complete等待審核 3為運作中 4為Approve

            if (tMaintainData.g_sCycleID == "0")
            {
                ShowMaintainItem("0", true);
            }
            else
            {
                // The SOP text and MC_CYCLE_ID come from the use-cycle row for this machine type
                // and cycle.
                sSQL = "select * from dalsadex.sys_machine_mt_use_cycle "
                     + "where machine_type_id = :MACHINE_TYPE_ID "
                     + "and cycle_id = :CYCLE_ID ";
                object[][] Params2 = {
                     new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_TYPE_ID", tMaintainData.g_sMachineTypeID }
                    ,new object[] { ParameterDirection.Input, OracleType.VarChar, "CYCLE_ID", tMaintainData.g_sCycleID }
                };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params2);
                // Without a use-cycle row the method returns before the grid and the buttons are
                // refreshed.
                if (dsTemp.Tables[0].Rows.Count == 0) return;
                memoSOP.Text = dsTemp.Tables[0].Rows[0]["STD_PROCEDURE"].ToString();
                sMcCycleID = dsTemp.Tables[0].Rows[0]["MC_CYCLE_ID"].ToString();
                // MC_CYCLE_ID selects the cycle's item list when the record has no saved items
                // yet.
                ShowMaintainItem(sMcCycleID, false);
            }
            // Runs after the grid is built because it locks every item control through
            // ShowItemEnabled(false); the inputs stay locked until Start.
            ShowButtonEnabled();
        }
        /// <summary>
        /// Check for Save: on each value item, the value and the result must both be filled or both
        /// be empty, so a partly done record can still be saved. For example, value "2.5" with no
        /// result stops with "Please choose Result", and result OK with no value stops with "Value
        /// is empty". The check stops at the first item that fails.
        /// </summary>
        public Boolean Check_ItemValue()
        {
            int iInd;
            string sValue, sResult, sItemName, sColumnRes;
            if (tControlAdd != null)
            {
                for (iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
                {
                    if (tControlAdd[iInd].bHasValue == true)
                    {
                        sValue = tControlAdd[iInd].editTestValue.Text;
                        sResult = tControlAdd[iInd].sResult;
                        sItemName = tControlAdd[iInd].lablItemName.Text;
                        if (!String.IsNullOrEmpty(sValue) && String.IsNullOrEmpty(sResult))
                        {
                            sColumnRes = DalsadexCommon.SetLanguage("Please choose Result",1) + Environment.NewLine
                                        + "\"" + sItemName + "\"";
                            DalsadexCommon.Show_Message(sColumnRes, 0);
                            return false;
                        }
                        if (String.IsNullOrEmpty(sValue) && !String.IsNullOrEmpty(sResult))
                        {
                            sColumnRes = DalsadexCommon.SetLanguage("Value is empty",1) + Environment.NewLine
                                        + "\"" + sItemName + "\"";
                            DalsadexCommon.Show_Message(sColumnRes, 0);
                            tControlAdd[iInd].editTestValue.Focus();
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Check for Finish and Approve: every item needs a result, and each value item also needs
        /// a value. An empty or null tControlAdd passes.
        /// </summary>
        public Boolean Check_ItemValue_Finish()
        {
            int iInd;
            string sValue, sResult, sItemName, sColumnRes;
            if (tControlAdd != null)
            {
                for (iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
                {
                    sResult = tControlAdd[iInd].sResult;
                    sItemName = tControlAdd[iInd].lablItemName.Text;
                    if (String.IsNullOrEmpty(sResult))
                    {
                        sColumnRes = DalsadexCommon.SetLanguage("Please choose Result", 1) + Environment.NewLine
                                    + "\"" + sItemName + "\"";
                        DalsadexCommon.Show_Message(sColumnRes, 0);
                        return false;
                    }

                    if (tControlAdd[iInd].bHasValue == true)
                    {
                        sValue = tControlAdd[iInd].editTestValue.Text;
                        if (String.IsNullOrEmpty(sValue))
                        {
                            sColumnRes = DalsadexCommon.SetLanguage("Value is empty", 1) + Environment.NewLine
                                        + "\"" + sItemName + "\"";
                            DalsadexCommon.Show_Message(sColumnRes, 0);
                            tControlAdd[iInd].editTestValue.Focus();
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Turns a toggle's state into the row's result and colours: Checked gives "OK" and image
        /// 0, Indeterminate gives "NG" and image 1, Unchecked gives "" and image 2. Other methods
        /// also call it directly to bring sResult in line after they set the state.
        /// </summary>
        private void CheckBoxResult_CheckStateChanged(object sender, EventArgs e)
        {
            int iTag;
            string sResult;
            if(sender is CheckBox)
            {
                // The Tag is the 1-based item number, so Tag 3 is entry 2.
                iTag = Convert.ToInt32((sender as CheckBox).Tag.ToString());

                sResult = "";
                CheckState csResult = tControlAdd[iTag - 1].chkbResult.CheckState;
                if (csResult == CheckState.Checked)
                {
                    tControlAdd[iTag - 1].chkbResult.ImageIndex = 0;
                    sResult = "OK";
                }
                else if (csResult == CheckState.Indeterminate)
                {
                    tControlAdd[iTag - 1].chkbResult.ImageIndex = 1;
                    sResult = "NG";
                }
                else if (csResult == CheckState.Unchecked)
                {
                    tControlAdd[iTag - 1].chkbResult.ImageIndex = 2;
                }

                tControlAdd[iTag - 1].sResult = sResult;

                // NG turns the item name red, and the value box red with white text; any other
                // result sets black text on white.
                if (sResult == "NG")
                {
                    tControlAdd[iTag - 1].lablItemName.ForeColor = Color.FromName("Red");
                    if (tControlAdd[iTag - 1].bHasValue == true)
                    {
                        tControlAdd[iTag - 1].editTestValue.BackColor = Color.FromName("Red");
                        tControlAdd[iTag - 1].editTestValue.ForeColor = Color.FromName("White");
                    }
                    
                }
                else
                {
                    tControlAdd[iTag - 1].lablItemName.ForeColor = Color.FromName("Black");
                    if (tControlAdd[iTag - 1].bHasValue == true)
                    {
                        tControlAdd[iTag - 1].editTestValue.BackColor = Color.FromName("White");
                        tControlAdd[iTag - 1].editTestValue.ForeColor = Color.FromName("Black");
                    }

                }
            }
        }
        /// <summary>
        /// Filters keys for a value box and, on Enter, judges the value against the row's limits,
        /// then moves focus to the next value item. A locked row, whose toggle is disabled, takes
        /// no action here.
        /// </summary>
        public void EditTestValueOnKeyPress(object sender, KeyPressEventArgs e)
        {
            int iTag;
            decimal dValue, dUCL, dLCL;
            string[] sLimit;
            if(sender is TextBox)
            {
                iTag = Convert.ToInt32((sender as TextBox).Tag.ToString());
                if (tControlAdd[iTag - 1].chkbResult.Enabled == false)
                {
                    return;
                }
                if (tControlAdd[iTag - 1].bHasValue == true)
                {
                    // Only digits, Backspace (8), '.' (46) and Enter (13) pass; any other key is
                    // swallowed by setting KeyChar to 0, so '-' cannot be typed here.
                    if (((e.KeyChar < (char)48)
                        || (e.KeyChar > (char)57))
                        && (e.KeyChar != (char)8)
                        && (e.KeyChar != (char)46)
                        && (e.KeyChar != (char)13))
                    {
                        e.KeyChar = (char)0;
                        return;
                    }
                }

                // Every accepted key clears the old result first, so an edited value never keeps a
                // stale OK or NG.
                tControlAdd[iTag - 1].chkbResult.CheckState = CheckState.Unchecked;
                CheckBoxResult_CheckStateChanged(tControlAdd[iTag - 1].chkbResult, EventArgs.Empty);

                // Enter puts no character into a single-line box, so Text holds the whole value
                // when the limits are checked.
                if (e.KeyChar != (char)13)
                    return;

                if (String.IsNullOrEmpty(tControlAdd[iTag - 1].editTestValue.Text))
                    return;
                // A value that is not a number (two points, a point alone) is left without a result.
                if (!decimal.TryParse(tControlAdd[iTag - 1].editTestValue.Text, out dValue))
                    return;
                // The limit text is built as LCL + "-" + UCL. Example: "1.5-3.0" gives LCL 1.5 and
                // UCL 3.0; a value of 3.2 is NG, 2.0 is OK. An empty side is skipped, so "-3.0"
                // checks only the upper limit. The separator is the '-' after the LCL's last digit,
                // or the first character when LCL is empty, so "-5--1" gives LCL -5 and UCL -1.
                string sLimitText = tControlAdd[iTag - 1].editLimit.Text;
                // Finds the separator '-' from the limit text; an empty limit such as "-" gives
                // two empty parts, and the result stays Unchecked with "".
                Match mSeparator = Regex.Match(sLimitText, @"(?<=\d)-");
                int iSeparator = mSeparator.Success ? mSeparator.Index : 0;
                sLimit = new string[] { sLimitText.Substring(0, iSeparator), sLimitText.Substring(iSeparator + 1) };
                // UCL is tested first; a value above it is NG.
                if (!String.IsNullOrEmpty(sLimit[1].Trim()))
                {
                    dUCL = decimal.Parse(sLimit[1].Trim());
                    if (dValue > dUCL)
                        tControlAdd[iTag - 1].chkbResult.CheckState = CheckState.Indeterminate;
                    else
                        tControlAdd[iTag - 1].chkbResult.CheckState = CheckState.Checked;
                }
                // LCL is tested only when the row is not already NG. With "1.5-3.0" and value 1.0,
                // UCL gives Checked and LCL then changes it to NG.
                if (tControlAdd[iTag - 1].chkbResult.CheckState != CheckState.Indeterminate)
                {
                    if (!String.IsNullOrEmpty(sLimit[0].Trim()))
                    {
                        dLCL = decimal.Parse(sLimit[0].Trim());
                        if (dValue < dLCL)
                            tControlAdd[iTag - 1].chkbResult.CheckState = CheckState.Indeterminate;
                        else
                            tControlAdd[iTag - 1].chkbResult.CheckState = CheckState.Checked;
                    }
                }
                // Brings sResult and the colours in line with the state just chosen.
                CheckBoxResult_CheckStateChanged(tControlAdd[iTag - 1].chkbResult, EventArgs.Empty);

                //Check Enter
                if (iTag == tControlAdd.Length)
                    return;
                // iTag is 1-based, so index iTag is the next entry; focus goes to the next item
                // that has a value box, and items without one are skipped.
                for (int iInd = iTag; iInd <= tControlAdd.Length - 1; iInd++)
                {
                    if (tControlAdd[iInd].bHasValue == true)
                    {
                        tControlAdd[iInd].editTestValue.Focus();
                        tControlAdd[iInd].editTestValue.SelectAll();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Highlights the value box that has focus in yellow.
        /// </summary>
        public void EditTestValueOnEnter(object sender, EventArgs e)
        {
            if( sender is TextBox)
            {
                (sender as TextBox).BackColor = Color.FromName("Yellow");
                (sender as TextBox).ForeColor = Color.FromName("Black");
            }
        }
        /// <summary>
        /// Leaving a box resets it to white, then the sync call paints it red again if the row's
        /// result is NG.
        /// </summary>
        public void EditTestValueOnExit(object sender, EventArgs e)
        {
            if(sender is TextBox)
            {
                (sender as TextBox).BackColor = Color.FromName("White");
                (sender as TextBox).ForeColor = Color.FromName("Black");

                int iTag;
                iTag = Convert.ToInt32((sender as TextBox).Tag.ToString());
                CheckBoxResult_CheckStateChanged(tControlAdd[iTag - 1].chkbResult, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Opens the remark editor for one item, read-only when the row is locked. OK copies the
        /// text into sItemRemark and the row's remark box; Cancel keeps the old text. The button
        /// then shows image 3 when a remark exists and image 4 when it does not.
        /// </summary>
        public void ButtonRemarkClick(object sender, EventArgs e)
        {
            int iTag;
            if (sender is Button)
            {
                iTag = Convert.ToInt32((sender as Button).Tag.ToString());
                fMemo fmemo = new fMemo();
                fmemo.sRemark = tControlAdd[iTag - 1].sItemRemark;
                fmemo.sItemName = tControlAdd[iTag - 1].lablItemName.Text;
                if (tControlAdd[iTag - 1].chkbResult.Enabled == false)
                    fmemo.memo1.ReadOnly = true;
                else
                    fmemo.memo1.ReadOnly = false;
                tControlAdd[iTag - 1].btnItemRemark.BackColor = Color.White;
                if (fmemo.ShowDialog() == DialogResult.OK)
                {
                    tControlAdd[iTag - 1].sItemRemark = fmemo.sRemark;
                    tControlAdd[iTag - 1].MemoRemark.Text = fmemo.sRemark;
                }

                if (tControlAdd[iTag - 1].sItemRemark != "")
                {
                    tControlAdd[iTag - 1].btnItemRemark.ImageIndex = 3;
                }
                else
                    tControlAdd[iTag - 1].btnItemRemark.ImageIndex = 4;
            }
        }
        /// <summary>
        /// Finds the maintenance plan for the machine: first plans linked to the machine itself,
        /// and only if there are none, plans linked to its type. The first row is shown; GROUP BY
        /// keeps each plan once. Without a plan the name is "N/A" and the ID is "0".
        /// </summary>
        void Show_Plan()
        {
            tMaintainData.g_sPlanID = "0";
            LabPlanName.Text = "N/A";

            sSQL = "select b.plan_id,b.plan_name"
                  + " from dalsadex.sys_machine_mt_use_plan a "
                  + "     ,dalsadex.sys_machine_mt_plan b"
                  + " where a.machine_id = :MACHINE_ID "
                  + "and a.plan_id = b.plan_id"
                  + " group by b.plan_id,b.plan_name "; //Machine
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_ID", tMaintainData.g_sMachineID }
            };

            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            if (dsTemp.Tables[0].Rows.Count == 0)
            {
                sSQL = "select b.plan_id,b.plan_name"
                  + " from dalsadex.sys_machine_mt_use_plan_t a "
                  + "     ,dalsadex.sys_machine_mt_plan b"
                  + " where a.machine_type_id = :MACHINE_TYPE_ID "
                  + "and a.plan_id = b.plan_id"
                  + " group by b.plan_id,b.plan_name "; //Type
                object[][] Params2 = {
                     new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_TYPE_ID", tMaintainData.g_sMachineTypeID }
                };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params2);
            }

            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                LabPlanName.Text = dsTemp.Tables[0].Rows[0]["PLAN_NAME"].ToString();
                tMaintainData.g_sPlanID = dsTemp.Tables[0].Rows[0]["plan_id"].ToString();
            }
        }
        /// <summary>
        /// Copies the record's status row into the travel table with SELECT *, which needs both
        /// tables to have the same columns in the same order.
        /// </summary>
        void CopyToHistory_Status(string sRECID)
        {
            //Copy To History
            sSQL = "Insert into DALSADEX.G_MACHINE_MT_TRAVEL "
                 + "Select * from DALSADEX.G_MACHINE_MT_STATUS where REC_ID = :REC_ID ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "REC_ID", sRECID }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
        }
        /// <summary>
        /// Copies every item row of the record into the item history table; like the status copy,
        /// it relies on matching column order.
        /// </summary>
        void CopyToHistory_Item(string sRECID)
        {
            //Copy To History
            sSQL = "Insert into DALSADEX.G_MACHINE_MT_ITEM_HT "
                 + "Select * from DALSADEX.G_MACHINE_MT_ITEM where REC_ID = :REC_ID ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "REC_ID", sRECID }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
        }
        /// <summary>
        /// Shared by the four action buttons, whose Tag is the new MT_STATUS: 1 Save, 2 Finish, 3
        /// Reject, 4 Approve. Save and Finish validate the items, Approve validates and first moves
        /// the machine's own status, and Reject writes without item checks.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            //Status Pending,Complete ,Approve,Reject
            //0:New1:Pending 2為Complete等待審核 3為運作中 4為Approve
            //========================================
            if (combCycle.SelectedIndex == -1) return;
            if (combPlanDate.SelectedIndex == -1) return;
            if (String.IsNullOrEmpty(editWo.Text)) return;
            if (String.IsNullOrEmpty(editMachineCode.Text)) return;
            if (tMaintainData.g_sMachineID == "0")
            {
                DalsadexCommon.Show_Message("Machine Error", 0);
                editMachineCode.Focus();
                editMachineCode.SelectAll();
                return;
            }



            string sStatus, sAction;
            string sSeqID;
            DateTime dSysDate;
            DataSet objDataSet;

            // The Tag becomes MT_STATUS, and the button text is used in the confirm prompt and the
            // final message.
            sStatus = (sender as Button).Tag.ToString();
            sAction = (sender as Button).Text;

            if (sStatus == "1")  //儲存
            {
                if (Check_ItemValue() == false) return;
            }
            if (sStatus == "2" || sStatus == "4") //完成、Approve
            {
                if (Check_ItemValue_Finish() == false) return;
            }

            if (sStatus == "4") //Approve
            {
                // Approving a record that is already at status 4 stops here.
                if (tMaintainData.g_sStatus == "4")
                {
                    DalsadexCommon.Show_Message("Had Approved", 0);
                    return;
                }
            }
            ////Confirm
            if (DalsadexCommon.Show_Message(sAction + " ?", 2) != DialogResult.Yes)
            {
                return;
            }



            // Before the record changes, Approve sets the machine's current status through the
            // stored procedure, passing next status "0" and the first reason found for status "0".
            // This runs only when the machine has a current status row.
            if (sStatus == "4") //Approve
            {
                //====================更新設備狀態為Waiting=
                dSysDate = ClientUtils.GetSysDate();
                ////Status
                sSQL = "SELECT b.STATUS_ID "
                     + " FROM DALSADEX.G_MACHINE_STATUS a "
                     + "      ,DALSADEX.SYS_MACHINE_STATUS b "
                     + " WHERE a.MACHINE_ID = :MACHINE_ID "
                     + " AND a.CURRENT_STATUS_ID = b.STATUS_ID "
                     + " AND ROWNUM = 1 ";
                object[][] ParamsMachine = {
                     new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_ID", tMaintainData.g_sMachineID }
                };
                objDataSet = ClientUtils.ExecuteSQL(sSQL, ParamsMachine);
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    String sReasonID;
                    String sNextStatusID;

                    sNextStatusID = "0";
                    sReasonID = "0";
                    sSQL = " Select Reason_id from dalsadex.SYS_MACHINE_status_reason "
                         + " where status_id = :STATUS_ID "
                         + " and rownum = 1 ";
                    object[][] ParamsReason = {
                         new object[] { ParameterDirection.Input, OracleType.VarChar, "STATUS_ID", sNextStatusID }
                    };
                    dsTemp = ClientUtils.ExecuteSQL(sSQL, ParamsReason);
                    // With no reason row, the reason ID "0" is passed.
                    if (dsTemp.Tables[0].Rows.Count > 0)
                        sReasonID = dsTemp.Tables[0].Rows[0]["Reason_id"].ToString();
                    try
                    {
                        object[][] Parameters ={
                              new object[] { ParameterDirection.Input ,OracleType.VarChar,"TMACHINEID",tMaintainData.g_sMachineID} 
                         ,new object[] { ParameterDirection.Input ,OracleType.VarChar,"TNEXT_STATUSID",sNextStatusID} 
                         ,new object[] { ParameterDirection.Input ,OracleType.VarChar,"TEMPID",g_sUserID} 
                         ,new object[] { ParameterDirection.Input ,OracleType.VarChar,"TREASONID",sReasonID} 
                         ,new object[] { ParameterDirection.Input ,OracleType.VarChar,"TMEMO","" } 
                         ,new object[] { ParameterDirection.Input ,OracleType.DateTime,"TNOW",dSysDate } 
                         ,new object[] { ParameterDirection.Output,OracleType.VarChar,"TRES",""} 
                          };
                        dsTemp = ClientUtils.ExecuteProc("DALSADEX.SJ_MACHINE_CHG_STATUS", Parameters);
                        // TRES is the procedure's output; anything other than "OK" is shown and
                        // ends the action before the maintenance record is touched.
                        string sRes = dsTemp.Tables[0].Rows[0]["TRES"].ToString();
                        if (sRes != "OK")
                        {
                            DalsadexCommon.Show_Message(sRes, 0);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        DalsadexCommon.Show_Message("DALSADEX.SJ_MACHINE_CHG_STATUS" + Environment.NewLine + ex.Message, 0);
                        return;
                    }
                }
            }

            try
            {
                // SEQID is the server time as yyMMddHHmmss followed by the REC_ID, so 12 digits
                // plus REC_ID "57" give 14 characters. The same SEQID and time are written on the
                // status row and on every item row, which ties them together in history.
                dSysDate = ClientUtils.GetSysDate();
                sSeqID = dSysDate.ToString("yyMMddHHmmss") + tMaintainData.g_sRecID;
                string sRemark = memoRemark.Text.Trim();
                sSQL = " UPDATE DALSADEX.G_MACHINE_MT_STATUS "
                     + " SET MT_STATUS = :MT_STATUS "
                     + "     ,MT_REMARK = :MT_REMARK "
                     + "     ,UPDATE_USERID = :UPDATE_USERID "
                     + "     ,UPDATE_TIME = :UPDATE_TIME "
                     + "     ,SEQID = :SEQID "
                     + " WHERE REC_ID = :REC_ID ";
                object[][] Parameters2 ={
                     new object[] { ParameterDirection.Input,OracleType.VarChar,"MT_STATUS",sStatus}
                    ,new object[] { ParameterDirection.Input,OracleType.VarChar,"MT_REMARK",sRemark }
                    ,new object[] { ParameterDirection.Input,OracleType.VarChar,"UPDATE_USERID",g_sUserID}
                    ,new object[] { ParameterDirection.Input,OracleType.DateTime,"UPDATE_TIME",dSysDate}
                    ,new object[] { ParameterDirection.Input,OracleType.VarChar,"SEQID",sSeqID}
                    ,new object[] { ParameterDirection.Input,OracleType.VarChar,"REC_ID",tMaintainData.g_sRecID}
                } ;
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Parameters2);

                //Copy To History
                CopyToHistory_Status(tMaintainData.g_sRecID);
                //=================Item=========
                if (tMaintainData.g_sRecID != "0")
                {
                    sSQL = "Delete DALSADEX.G_MACHINE_MT_ITEM where rec_id = :REC_ID ";
                    object[][] ParamsDelete = {
                         new object[] { ParameterDirection.Input, OracleType.VarChar, "REC_ID", tMaintainData.g_sRecID }
                    };
                    dsTemp = ClientUtils.ExecuteSQL(sSQL, ParamsDelete);
                }

                string sItemRECID, sItemValue, sItemResult, sItemRemark;
                int iInd;
                if (tControlAdd != null)
                {
                    for (iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
                    {
                        // Items without a value box are written with an empty ITEM_VALUE; on Save
                        // a result may also be empty.
                        sItemRECID = tControlAdd[iInd].sItemRECID;
                        sItemValue = "";
                        if (tControlAdd[iInd].bHasValue == true)
                            sItemValue = tControlAdd[iInd].editTestValue.Text.Trim();
                        sItemResult = tControlAdd[iInd].sResult;
                        sItemRemark = tControlAdd[iInd].sItemRemark;
                        sSQL = "Insert into DALSADEX.G_MACHINE_MT_ITEM "
                               + "(REC_ID,ITEM_RECID,ITEM_VALUE,ITEM_RESULT,MT_REMARK,UPDATE_USERID,UPDATE_TIME,SEQID) "
                               + "Values "
                               + "(:REC_ID,:ITEM_RECID,:ITEM_VALUE,:ITEM_RESULT,:MT_REMARK,:UPDATE_USERID,:UPDATE_TIME,:SEQID) ";
                        object[][] Params ={ 
                        new object[] { ParameterDirection.Input,OracleType.VarChar,"REC_ID",tMaintainData.g_sRecID}
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"ITEM_RECID",sItemRECID }
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"ITEM_VALUE",sItemValue}
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"ITEM_RESULT",sItemResult}
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"MT_REMARK",sItemRemark}
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"UPDATE_USERID",g_sUserID}
                        ,new object[] { ParameterDirection.Input,OracleType.DateTime,"UPDATE_TIME",dSysDate}
                        ,new object[] { ParameterDirection.Input,OracleType.VarChar,"SEQID",sSeqID}
                        } ; 
                        dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
                    }
                }
                
                //Copy History
                CopyToHistory_Item(tMaintainData.g_sRecID);
                //===========================
                sSQL = "SELECT MACHINE_ID,MT_STATUS FROM dalsadex.G_MACHINE_MT_STATUS WHERE WO_NO = :WO_NO";
                object[][] ParamsWo = {
                     new object[] { ParameterDirection.Input, OracleType.VarChar, "WO_NO", editWo.Text }
                };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, ParamsWo);
                bool bApproveState = false;
                for (int iCount = 0; iCount < dsTemp.Tables[0].Rows.Count;iCount++)
                {
                    if (dsTemp.Tables[0].Rows[iCount]["MT_STATUS"].ToString()!="4")
                    {
                        bApproveState = false;
                        break;
                    }
                    else
                        bApproveState = true;
                }
                
                if (bApproveState)
                {
                    sSQL = "UPDATE DALSADEX.G_MACHINE_MT_WO SET WO_STATUS=2 WHERE WO_NO=:WO_NO";
                    // Reuses the WO_NO parameters of the query above; WO_STATUS 2 is written when
                    // all records are approved.
                    dsTemp = ClientUtils.ExecuteSQL(sSQL, ParamsWo);
                }
                string sResult = editMachineCode.Text + Environment.NewLine + sAction + " "+ DalsadexCommon.SetLanguage("Finish");
                // Mode -1 shows the success message with the machine code and the action name.
                DalsadexCommon.Show_Message(sResult, -1); //Success
            }
            catch (Exception ex)
            {
                DalsadexCommon.Show_Message(ex.Message, 0);
                return;
            }
            finally
            {
                editMachineCode.Text = "";
                ClearData();
                editMachineCode.Focus();
                editMachineCode.SelectAll();
            }
                
        }
        /// <summary>
        /// Locks the item inputs, Save and Finish first, then sets Start, Approve and Reject from
        /// the record status. Status 2 enables Approve and Reject and disables Start; status 4
        /// disables Start; every other status leaves only Start enabled.
        /// </summary>
        void ShowButtonEnabled()
        {
            //0為new  1為pending 2為complete等待審核 3為運作中 4為Approve
            btnReject.Enabled = false;
            btnApprove.Enabled = false;
            btnStart.Enabled = true;
            ShowItemEnabled(false);
            if (tMaintainData.g_sStatus == "2")
            {
                btnReject.Enabled = true;
                btnApprove.Enabled = true;
                btnStart.Enabled = false;
            }
            else if (tMaintainData.g_sStatus == "4")
            {
                btnStart.Enabled = false;
            }
        }
        /// <summary>
        /// Maps a stored result to the toggle: "OK" is Checked, "NG" is Indeterminate, and anything
        /// else, "" included, is Unchecked. Changing CheckState raises CheckStateChanged when the
        /// value actually changes.
        /// </summary>
        void Setup_CheckedState(string sText, CheckBox chkb1 )
        {
            if (sText == "OK")
            {
                chkb1.Checked = true;
                chkb1.CheckState = CheckState.Checked;
            }
            else if (sText == "NG")
            {
                chkb1.Checked = true;
                chkb1.CheckState = CheckState.Indeterminate;
            }
            else
            {
                chkb1.Checked = false;
                chkb1.CheckState = CheckState.Unchecked;
            }
        }
        /// <summary>
        /// Shared by the three radio buttons; sets every item's result to the radio that is
        /// checked, OK, NG or empty. With tControlAdd null or empty nothing changes.
        /// </summary>
        private void rdbtnOK_CheckedChanged(object sender, EventArgs e)
        {
            string sText;
            int iInd;
            if (tControlAdd == null) return;
            sText = "";
            if (rdbtnOK.Checked)
            {
                sText = "OK";
            }
            else
            {
                if (rdbtnNG.Checked)
                {
                    sText = "NG";
                }
                else
                {
                    if (rdbtnNone.Checked)
                    {
                        sText = "";
                    }
                }
            }
            // As in ShowMaintainItem, the explicit call sets sResult and the colours even where
            // setting Checked does not raise CheckStateChanged (Mono).
            for (iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
            {
                Setup_CheckedState(sText, tControlAdd[iInd].chkbResult);
                CheckBoxResult_CheckStateChanged(tControlAdd[iInd].chkbResult, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists only work orders with WO_STATUS '1', filtered by the typed prefix with quotes
        /// doubled, and on OK loads the choice by simulating Enter.
        /// </summary>
        private void btnSearchWo_Click(object sender, EventArgs e)
        {
            sSQL = "Select WO_NO,DALSADEX.SJ_MT_WOStatus_Result(WO_STATUS) WO_STATUS,WO_REMARK "
                 + "From DALSADEX.G_MACHINE_MT_WO Where WO_STATUS = '1' ";
            if (!String.IsNullOrEmpty(editWo.Text))
                sSQL = sSQL + "and WO_NO Like '" + editWo.Text.Replace("'", "''") + "%' ";
            sSQL = sSQL + "Order By WO_NO ";
            DalsadexFilter.fFilter f = new DalsadexFilter.fFilter();
            f.sSQL = sSQL;
            if (f.ShowDialog() == DialogResult.OK)
            {
                editWo.Text = f.dgvData.CurrentRow.Cells["WO_NO"].Value.ToString();
                KeyPressEventArgs ee = new KeyPressEventArgs((char)13);
                editWo_KeyPress(sender, ee);
            }
        }

        /// <summary>
        /// Every key clears the form and the check flag; on Enter the work order must be non-empty,
        /// exist and have WO_STATUS "1". Only then is g_bCheckWo set and focus moved to the machine
        /// code box.
        /// </summary>
        private void editWo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ClearData();
            g_bCheckWo = false;
            string sRes;
            if (e.KeyChar != (char)13)
                return;

            if (String.IsNullOrEmpty(editWo.Text))
            {
                sRes = DalsadexCommon.SetLanguage("Data is null") + Environment.NewLine + LabWo.Text;
                DalsadexCommon.Show_Message(sRes, 0);
                editWo.Focus();
                editWo.SelectAll();
                return;
            }

            sSQL = "SELECT *"
                 + "  FROM DALSADEX.G_MACHINE_MT_WO "
                 + " WHERE WO_NO = :WO_NO ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "WO_NO", editWo.Text }
            };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            if (dsTemp.Tables[0].Rows.Count == 0)
            {
                sRes = DalsadexCommon.SetLanguage("Data Error") + Environment.NewLine + LabWo.Text;
                DalsadexCommon.Show_Message(sRes, 0);
                editWo.Focus();
                editWo.SelectAll();
                return;
            }
            // Any status other than "1" stops here with the "Wo Status must be offline" message.
            if (dsTemp.Tables[0].Rows[0]["WO_STATUS"].ToString() != "1")
            {
                DalsadexCommon.Show_Message("Wo Status must be offline", 0);
                editWo.Focus();
                editWo.SelectAll();
                return;
            }
            g_bCheckWo = true;
            editMachineCode.Focus();
            editMachineCode.SelectAll();
        }
        /// <summary>
        /// Adds one bold blue header cell. The table fills cells in the order controls are added,
        /// so the eight titles in ShowMaintainItem and the eight controls added for each item must
        /// stay in the same order.
        /// </summary>
        void ShowTitle(string sTitle)
        {
            Font f = new Font(tableLayout.Font, FontStyle.Bold);
            Label TitleLabel = new Label();
            TitleLabel.AutoSize = false;
            TitleLabel.Dock = DockStyle.Fill;
            TitleLabel.Text = DalsadexCommon.SetLanguage(sTitle);
            TitleLabel.ForeColor = Color.Blue;
            TitleLabel.Font = f;
            // The bold font is the label's own; it goes when ClearMaintainItem disposes the label.
            TitleLabel.Disposed += delegate { f.Dispose(); };
            TitleLabel.TextAlign = ContentAlignment.TopLeft;
            tableLayout.Controls.Add(TitleLabel);
        }
        /// <summary>
        /// Builds the item grid for the current record. Saved items for the REC_ID come first, with
        /// their values, results and remarks; without them the template list is used with empty
        /// fields: by MC_CYCLE_ID for a normal cycle, or from the record's exception list when
        /// bExcepPlan is true. Each row adds number, name, mode, value, result, limits, remark and
        /// remark button.
        /// </summary>
        void ShowMaintainItem(string sMCCycleID,bool bExcepPlan)
        {
            //Exceptional
            int iCount, iInd;
            string sValue, sResult, sRemark;
            Label labIndex, labItemName, labModeName;
            TextBox editTestValue, editLimit;
            CheckBox chkbResult;
            Button btnItemRemark;
            RichTextBox MemoRemark;
            Boolean bRecordHasItems;
            try
            {
                // Layout is suspended while many controls are added; the finally block resumes it,
                // even after the early return for an empty list.
                tableLayout.SuspendLayout();
                ClearMaintainItem();
                // Row 0 holds the eight titles added next.
                tableLayout.RowCount = 1;
                ShowTitle("No.");
                ShowTitle("Maintain Item");
                ShowTitle("Maintain Mode");
                ShowTitle("Test Value");
                ShowTitle("Test Result");
                ShowTitle("LCL-UCL");
                ShowTitle("Remark");
                ShowTitle("");

                bRecordHasItems = true;
                sSQL = "select a.*,b.*,c.mt_mode_name "
                     + " from dalsadex.g_machine_mt_item a "
                     + "     ,dalsadex.sys_machine_mt_item b "
                     + "     ,dalsadex.sys_machine_mt_mode c "
                     + " where a.item_recid = b.item_recid "
                     + " and a.rec_id = :REC_ID "
                     + " and b.mt_mode_id = c.mt_mode_id(+) "
                     + " order by b.sort_index,b.item_name ";
                object[][] Params = {
                     new object[] { ParameterDirection.Input, OracleType.VarChar, "REC_ID", tMaintainData.g_sRecID }
                };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
                //=====
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    bRecordHasItems = true;
                }
                else
                {
                    bRecordHasItems = false;
                    object[][] ParamsItem;
                    if (bExcepPlan == false)
                    {
                        sSQL = "select b.*,c.mt_mode_name "
                             + " from dalsadex.sys_machine_mt_use_item a "
                             + "     ,dalsadex.sys_machine_mt_item b "
                             + "	 ,dalsadex.sys_machine_mt_mode c "
                             + " where a.mc_cycle_id = :MC_CYCLE_ID "
                             + " and a.item_recid = b.item_recid "
                             + " and b.mt_mode_id = c.mt_mode_id(+) "
                             + " order by b.sort_index,b.item_name ";
                        ParamsItem = new object[][] {
                             new object[] { ParameterDirection.Input, OracleType.VarChar, "MC_CYCLE_ID", sMCCycleID }
                        };
                    }
                    else
                    {
                        sSQL = "select b.*,c.mt_mode_name "
                             + " from dalsadex.g_machine_mt_exp_item a "
                             + "     ,dalsadex.sys_machine_mt_item b "
                             + "	 ,dalsadex.sys_machine_mt_mode c "
                             + " where a.REC_ID = :REC_ID "
                             + " and a.item_recid = b.item_recid(+) "
                             + " and b.mt_mode_id = c.mt_mode_id(+) "
                             + " order by b.sort_index,b.item_name ";
                        // The exception list is keyed by the same REC_ID, so the first query's
                        // parameters are reused.
                        ParamsItem = Params;
                    }
                    dsTemp = ClientUtils.ExecuteSQL(sSQL, ParamsItem);
                }
                //=====
                iCount = dsTemp.Tables[0].Rows.Count;
                // With no items only the titles remain, and tControlAdd stays the empty array left
                // by ClearMaintainItem.
                if (iCount == 0) return;

                try
                {
                    tControlAdd = new TControlData[iCount];
                    // One row for the titles plus one per item; 3 items give RowCount 4.
                    tableLayout.RowCount = iCount + 1;
                    // Adds any missing RowStyle and fixes the heights: 30 for the title row and 35
                    // for each item row, so 3 items give 30, 35, 35, 35.
                    for (iInd = 0; iInd <= tableLayout.RowCount - 1; iInd++)
                    {
                        if (iInd + 1 > tableLayout.RowStyles.Count)
                            tableLayout.RowStyles.Add(new RowStyle());

                        tableLayout.RowStyles[iInd].SizeType = SizeType.Absolute;
                        if (iInd == 0)
                            tableLayout.RowStyles[iInd].Height = 30;
                        else
                            tableLayout.RowStyles[iInd].Height = 35;
                    }
                    sValue = "";
                    sResult = "";
                    sRemark = "";
                    for (iInd = 0; iInd <= iCount - 1; iInd++)
                    {
                        int iItemNo = iInd + 1;
                        // Only saved items carry a value, result and remark; template rows start
                        // empty.
                        if (bRecordHasItems == true)
                        {
                            sValue = dsTemp.Tables[0].Rows[iInd]["ITEM_VALUE"].ToString();
                            sResult = dsTemp.Tables[0].Rows[iInd]["ITEM_RESULT"].ToString();
                            sRemark = dsTemp.Tables[0].Rows[iInd]["MT_REMARK"].ToString();
                        }
                        else
                        {
                            sValue = "";
                            sResult = "";
                            sRemark = "";
                        }
                        tControlAdd[iInd].sItemRECID = dsTemp.Tables[0].Rows[iInd]["ITEM_RECID"].ToString();
                        tControlAdd[iInd].bHasValue = (dsTemp.Tables[0].Rows[iInd]["ITEM_VALUETYPE"].ToString() == "Y");
                        tControlAdd[iInd].sValueType = dsTemp.Tables[0].Rows[iInd]["ITEM_VALUETYPE"].ToString();

                        //Index
                        labIndex = new Label();
                        labIndex.AutoSize = false;
                        labIndex.Dock = DockStyle.Fill;
                        labIndex.Text = iItemNo.ToString();
                        labIndex.TextAlign = ContentAlignment.TopCenter;
                        tableLayout.Controls.Add(labIndex);

                        //ItemName
                        labItemName = new Label();
                        labItemName.AutoEllipsis = true;
                        labItemName.AutoSize = false;
                        labItemName.Dock = DockStyle.Fill;
                        labItemName.Text = dsTemp.Tables[0].Rows[iInd]["ITEM_NAME"].ToString() + "-"
                                         + dsTemp.Tables[0].Rows[iInd]["ITEM_DESC"].ToString();
                        tableLayout.Controls.Add(labItemName);
                        tControlAdd[iInd].lablItemName = labItemName;

                        //ModeName
                        labModeName = new Label();
                        labModeName.AutoEllipsis = true;
                        labModeName.AutoSize = false;
                        labModeName.Dock = DockStyle.Fill;
                        labModeName.Text = dsTemp.Tables[0].Rows[iInd]["MT_MODE_NAME"].ToString();
                        tableLayout.Controls.Add(labModeName);

                        //TestValue
                        if (dsTemp.Tables[0].Rows[iInd]["ITEM_VALUETYPE"].ToString() == "Y")
                        {
                            editTestValue = new TextBox();
                            editTestValue.Text = sValue;
                            // The 1-based item number, which the key, focus and leave handlers
                            // turn back into index Tag - 1.
                            editTestValue.Tag = iItemNo.ToString();
                            editTestValue.Dock = DockStyle.Fill;
                            editTestValue.BackColor = Color.White;
                            editTestValue.Leave += new EventHandler(EditTestValueOnExit);
                            editTestValue.Enter += new EventHandler(EditTestValueOnEnter);
                            editTestValue.KeyPress += new KeyPressEventHandler(EditTestValueOnKeyPress);
                            tableLayout.Controls.Add(editTestValue);
                            tControlAdd[iInd].editTestValue = editTestValue;
                        }
                        else
                        {
                            Label LabShow = new Label();
                            LabShow.AutoSize = false;
                            LabShow.Dock = DockStyle.Fill;
                            LabShow.Text = "";
                            tableLayout.Controls.Add(LabShow);
                        }
                        //TestResult
                        chkbResult = new CheckBox();
                        chkbResult.Height = 30;
                        chkbResult.Width = 35;
                        chkbResult.AutoSize = false;
                        chkbResult.ThreeState = true;
                        chkbResult.Appearance = Appearance.Button;
                        chkbResult.Tag = iItemNo.ToString();
                        chkbResult.BackColor = Color.White;
                        chkbResult.ImageList = this.imageList1;
                        chkbResult.ImageIndex = 0;
                        chkbResult.CheckStateChanged += new EventHandler(CheckBoxResult_CheckStateChanged);
                        tableLayout.Controls.Add(chkbResult);
                        tControlAdd[iInd].chkbResult = chkbResult;
                        Setup_CheckedState(sResult, tControlAdd[iInd].chkbResult);
                        // The direct call sets sResult, the image and the colours even when the
                        // saved state equals the starting Unchecked state and no change event is
                        // raised.
                        CheckBoxResult_CheckStateChanged(tControlAdd[iInd].chkbResult, EventArgs.Empty);

                        //LCL-UCL
                        editLimit = new TextBox();
                        editLimit.Text = dsTemp.Tables[0].Rows[iInd]["LCL"].ToString() + "-"
                                        + dsTemp.Tables[0].Rows[iInd]["UCL"].ToString();
                        editLimit.ReadOnly = true;
                        editLimit.Dock = DockStyle.Fill;
                        editLimit.BackColor = Color.White;
                        editLimit.TabStop = false;
                        tableLayout.Controls.Add(editLimit);
                        tControlAdd[iInd].editLimit = editLimit;

                        //Remark
                        MemoRemark = new RichTextBox();
                        MemoRemark.Text = sRemark;
                        MemoRemark.Tag = iItemNo.ToString();
                        MemoRemark.TabStop = false;
                        MemoRemark.ReadOnly = true;
                        MemoRemark.WordWrap = false;
                        MemoRemark.Multiline = false;
                        MemoRemark.BackColor = Color.White;
                        MemoRemark.Dock = DockStyle.Fill;
                        tableLayout.Controls.Add(MemoRemark);
                        tControlAdd[iInd].MemoRemark = MemoRemark;

                        //btnItemRemark
                        btnItemRemark = new Button();
                        btnItemRemark.Height = 30;
                        btnItemRemark.Width = 35;
                        btnItemRemark.Text = "";
                        btnItemRemark.Tag = iItemNo.ToString();
                        btnItemRemark.ImageList = this.imageList1;
                        btnItemRemark.Click += new EventHandler(ButtonRemarkClick);
                        tableLayout.Controls.Add(btnItemRemark);
                        tControlAdd[iInd].btnItemRemark = btnItemRemark;
                        // Image 3 marks an item with a remark, and image 4 one without.
                        if (sRemark != "")
                        {
                            tControlAdd[iInd].btnItemRemark.ImageIndex = 3;
                        }
                        else
                            tControlAdd[iInd].btnItemRemark.ImageIndex = 4;

                        tControlAdd[iInd].sItemRemark = sRemark;
                    }
                    tableLayout.RowCount = tableLayout.RowCount + 1; //Add EMPTY
                }
                catch (Exception ex)
                {
                    DalsadexCommon.Show_Message(ex.Message, 0);
                    return;
                }
            }
            finally
            {
                tableLayout.ResumeLayout();
            }

        }
        /// <summary>
        /// Removes and disposes all item controls and leaves tControlAdd as an empty array, not
        /// null, so later loops simply do nothing.
        /// </summary>
        void ClearMaintainItem()
        {
            // The controls are copied out before Clear because Clear only removes them; each is
            // then disposed, which also frees the title fonts through their Disposed handlers.
            Control[] aItemControls = tableLayout.Controls.Cast<Control>().ToArray();
            tableLayout.Controls.Clear();
            foreach (Control ctlItem in aItemControls)
                ctlItem.Dispose();
            tableLayout.RowStyles.Clear();
            tableLayout.RowCount = 1;
            if (tControlAdd != null)
            {
                // Drops the references to the disposed controls and leaves a zero-length array.
                Array.Clear(tControlAdd, 0, tControlAdd.Length);
                Array.Resize(ref tControlAdd, 0);
            }
        }

        /// <summary>
        /// Unlocks Save, Finish, the radio buttons and every item row, then puts focus in the first
        /// value box. editMachineCode_KeyPress runs it itself when Start is enabled; a record
        /// picked later by hand is locked again by ShowButtonEnabled, so Start must be pressed.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            //Status Pending
            //0:New     1:Pending 2:Complete等待審核 3:運作中 4:Approve 5:Reject
            //========================================  
            String sStatusID, sNextStatusID;
            DateTime dSysDate = ClientUtils.GetSysDate();
            //Status
            sSQL = "SELECT b.STATUS_ID "
                 + " FROM DALSADEX.G_MACHINE_STATUS a "
                 + "      ,DALSADEX.SYS_MACHINE_STATUS b "
                 + " WHERE a.MACHINE_ID = :MACHINE_ID "
                 + " AND a.CURRENT_STATUS_ID = b.STATUS_ID "
                 + " AND ROWNUM = 1 ";
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "MACHINE_ID", tMaintainData.g_sMachineID }
            };
            DataSet objDataSet = ClientUtils.ExecuteSQL(sSQL, Params);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                sStatusID = objDataSet.Tables[0].Rows[0]["STATUS_ID"].ToString();
                if (sStatusID != "3")//運作中
                {
                    sNextStatusID = "0";
                }
            }


            ShowItemEnabled(true);

            if (tControlAdd != null)
            {
                for (int iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
                {
                    if (tControlAdd[iInd].bHasValue == true)
                    {
                        tControlAdd[iInd].editTestValue.Focus();
                        tControlAdd[iInd].editTestValue.SelectAll();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Value boxes become ReadOnly rather than disabled, so their text can still be selected.
        /// The toggle's Enabled flag is the lock that EditTestValueOnKeyPress and ButtonRemarkClick
        /// test.
        /// </summary>
        void ShowItemEnabled(Boolean bEnabled)
        {
            btnSave.Enabled = bEnabled;
            btnFinish.Enabled = bEnabled;
            rdbtnOK.Enabled = bEnabled;
            rdbtnNG.Enabled = bEnabled;
            rdbtnNone.Enabled = bEnabled;
            if (tControlAdd == null) return;
            for (int iInd = 0; iInd <= tControlAdd.Length - 1; iInd++)
            {
                if (tControlAdd[iInd].bHasValue == true)
                    tControlAdd[iInd].editTestValue.ReadOnly = !bEnabled;
                tControlAdd[iInd].chkbResult.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Focus is set in Shown rather than Load because a control can only take focus once the
        /// form is visible.
        /// </summary>
        private void fMain_Shown(object sender, EventArgs e)
        {
            editWo.Focus();
        }
    }
}
