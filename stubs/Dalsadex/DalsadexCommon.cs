// Stand-in of the MES client framework's DalsadexClass.DalsadexCommon: the module's file
// version, the translation calls (a plain stand-in: texts stay as given) and the message dialog.
using System.Drawing;
using System.Windows.Forms;

namespace DalsadexClass
{
    public static class DalsadexCommon
    {
        /// <summary>
        /// The file version of the module that the client opened; the client sets it.
        /// </summary>
        public static string g_sFileVersion = "";

        public static string SetLanguage(string sText)
        {
            return sText;
        }

        public static string SetLanguage(string sText, int iType)
        {
            return sText;
        }

        public static void SetLanguageControl(Form form)
        {
        }

        /// <summary>
        /// Shows a message and returns the button chosen: type 0 an error with OK, 2 a question
        /// with Yes / No, -1 an information with OK.
        /// </summary>
        public static DialogResult Show_Message(string sText, int iType)
        {
            using (Form f = new Form())
            {
                f.Text = iType == 0 ? "Error" : iType == 2 ? "Question" : "Information";
                f.StartPosition = FormStartPosition.CenterScreen;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.ClientSize = new Size(360, 140);
                Label lab = new Label();
                lab.Text = sText;
                lab.Dock = DockStyle.Fill;
                lab.Padding = new Padding(10);
                FlowLayoutPanel panel = new FlowLayoutPanel();
                panel.Dock = DockStyle.Bottom;
                panel.Height = 36;
                panel.FlowDirection = FlowDirection.RightToLeft;
                DialogResult[] aResults = iType == 2
                    ? new DialogResult[] { DialogResult.No, DialogResult.Yes }
                    : new DialogResult[] { DialogResult.OK };
                foreach (DialogResult r in aResults)
                {
                    Button btn = new Button();
                    btn.Text = r.ToString();
                    btn.DialogResult = r;
                    panel.Controls.Add(btn);
                    f.AcceptButton = btn;
                }
                f.Controls.Add(lab);
                f.Controls.Add(panel);
                return f.ShowDialog();
            }
        }
    }
}
