// Stand-in of the MES client framework's DalsadexFilter.fFilter: the filter dialog that lists the
// rows of sSQL and returns the chosen one as dgvData's current row.
using System;
using System.Windows.Forms;
using DalsadexClass;

namespace DalsadexFilter
{
    public class fFilter : Form
    {
        public string sSQL;
        public DataGridView dgvData;

        public fFilter()
        {
            Text = "Filter";
            Width = 640;
            Height = 420;
            StartPosition = FormStartPosition.CenterScreen;
            dgvData = new DataGridView();
            dgvData.Dock = DockStyle.Fill;
            dgvData.ReadOnly = true;
            dgvData.AllowUserToAddRows = false;
            dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvData.MultiSelect = false;
            dgvData.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Click += (s, e) => Choose();
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 36;
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Controls.Add(btnCancel);
            panel.Controls.Add(btnOK);
            Controls.Add(dgvData);
            Controls.Add(panel);
            CancelButton = btnCancel;
            Load += (s, e) => dgvData.DataSource = ClientUtils.ExecuteSQL(sSQL).Tables[0];
        }

        void Choose()
        {
            if (dgvData.CurrentRow != null)
                DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                Choose();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
