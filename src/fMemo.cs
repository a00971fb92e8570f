using System;
using System.Windows.Forms;
namespace MachineMaintaindll
{
    /// <summary>
    /// Shows one item's name and remark; OK hands the edited remark back in sRemark.
    /// </summary>
    public partial class fMemo : Form
    {
        public string sRemark = "";
        public string sItemName = "";

        public fMemo()
        {
            InitializeComponent();
        }

        private void fMemo_Load(object sender, EventArgs e)
        {
            LabItemName.Text = sItemName;
            memo1.Text = sRemark;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            sRemark = memo1.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
