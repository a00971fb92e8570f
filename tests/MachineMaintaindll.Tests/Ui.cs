/*
 * Drives the fMain module through a real window against a test PostgreSQL schema, so tests can act
 * as an operator and read back the database. The constructor empties every table in the schema,
 * loads the fixed rows, then opens and shows the form, so each test starts from the same data.
 * Helpers find controls by name and raise their protected key and click handlers through
 * reflection. Dialogs answers the modal windows that an action opens, using a timer on the UI
 * thread, and returns what each one showed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalsadexClass;
using MachineMaintaindll;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MachineMaintaindll.Tests
{
    /// <summary>
    /// Opens fMain as the client does, on the test database loaded with the rows below, and
    /// drives it as an operator: keys, clicks, and answers to the dialogs it opens.
    /// </summary>
    public class Ui : IDisposable
    {
        /// <summary>
        /// Fixture data inserted right after the truncate; tests depend on these exact ids, codes
        /// and plan dates, so changing a row can change what several tests expect.
        /// </summary>
        const string Rows = @"
INSERT INTO DALSADEX.SYS_EMP VALUES (1,'T1','Tom'),(2,'T2','Tina'),(3,'T3','Ted');
INSERT INTO DALSADEX.SYS_PRIVILEGE VALUES (1,'MES','Machine Maintain',1),(1,'MES','Maintain Approve',1),
  (2,'MES','Machine Maintain',1),(2,'MES','Maintain Approve',0),(3,'MES','Maintain Approve',1);
INSERT INTO DALSADEX.SYS_MACHINE_TYPE VALUES (1,'Lathe');
INSERT INTO DALSADEX.SYS_MACHINE VALUES (1,'M1','Lathe one',1,'Y'),(2,'M2','Lathe two',1,'Y'),(3,'MX','Scrapped',1,'N'),
  (4,'M4','No type',9,'Y'),(5,'M5','Approved',1,'Y'),(6,'M6','No order',1,'Y');
INSERT INTO DALSADEX.SYS_MACHINE_STATUS VALUES (0,'Waiting'),(3,'Running');
INSERT INTO DALSADEX.SYS_MACHINE_STATUS_REASON VALUES (7,0);
INSERT INTO DALSADEX.G_MACHINE_STATUS VALUES (1,3),(2,3),(4,3),(5,3);
INSERT INTO DALSADEX.SYS_MACHINE_MT_PLAN VALUES (1,'TypePlan'),(2,'OwnPlan');
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_PLAN_T VALUES (1,1);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_PLAN VALUES (2,2);
INSERT INTO DALSADEX.SYS_MACHINE_MT_CYCLE VALUES (1,'Daily',1),(2,'Weekly',2);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_CYCLE VALUES (11,1,1,'SOP daily'),(12,1,2,'SOP weekly');
INSERT INTO DALSADEX.SYS_MACHINE_MT_MODE VALUES (1,'Visual');
INSERT INTO DALSADEX.SYS_MACHINE_MT_ITEM VALUES (101,'A','a',1,'Y',1.5,3.0,1),(102,'B','b',1,'N',NULL,NULL,2),
  (103,'C','c',1,'Y',NULL,60,3),(104,'D','d',9,'Y',5,NULL,4);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_ITEM VALUES (11,101),(11,102),(11,103),(11,104),(12,102);
INSERT INTO DALSADEX.G_MACHINE_MT_WO VALUES ('W1','1',''),('W10','1',''),('W2','2',''),('X1','1','');
INSERT INTO DALSADEX.G_MACHINE_MT_STATUS VALUES
  (1,'W1',1,1,'20261214000000','0','',NULL,NULL,NULL),(7,'W1',1,1,'20261221000000','0','',NULL,NULL,NULL),
  (2,'W1',1,2,'20261214000000','1','',NULL,NULL,NULL),(3,'W1',1,0,'20261215000000','0','',NULL,NULL,NULL),
  (4,'W1',2,1,'20261214000000','2','done',2,'2026-12-14 09:30:00',NULL),(5,'W1',5,1,'20261201000000','4','',NULL,NULL,NULL),
  (6,'W1',4,0,'20261214000000','0','',NULL,NULL,NULL),(8,'W10',1,2,'20261214000000','2','',NULL,NULL,NULL);
INSERT INTO DALSADEX.G_MACHINE_MT_EXP_ITEM VALUES (3,104),(6,102);
INSERT INTO DALSADEX.G_MACHINE_MT_ITEM (REC_ID,ITEM_RECID,ITEM_VALUE,ITEM_RESULT,MT_REMARK) VALUES
  (4,101,'2','OK',''),(4,102,'','OK',''),(4,103,'70','NG','hot'),(4,104,'6','OK',''),(8,102,'','OK','');";

        public fMain Form;

        static Ui()
        {
            // Sets MES_DB for the whole process to MES_TEST_DB when that is set, else to a local
            // PostgreSQL database; a static constructor does this once, before the first fixture
            // opens the module.
            Environment.SetEnvironmentVariable("MES_DB", Environment.GetEnvironmentVariable("MES_TEST_DB")
                ?? "Host=127.0.0.1;Port=55432;Username=postgres;Database=mestest");
        }

        public Ui(string sEmpNo = "T1")
        {
            // Lists every table in the schema so that the truncate also covers tables added later;
            // unquoted DALSADEX folds to the lowercase name that information_schema stores.
            DataTable dt = Sql("select table_name from information_schema.tables where table_schema = 'dalsadex'");
            // One batch empties all tables and then inserts Rows, so no rows from an earlier test
            // can remain.
            Sql("TRUNCATE " + string.Join(",", dt.Rows.Cast<DataRow>().Select(r => "DALSADEX." + r[0])) + ";" + Rows);
            Form = Host.Program.OpenModule(sEmpNo);
            Form.Show();
            // Runs the pending window messages so that the form's show-time handlers finish before
            // the test acts.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Hidden, not disposed: Mono reuses the window handles of disposed forms and may
            // hand a late message for the old form to the next one.
            Form.Hide();
        }

        public static DataTable Sql(string sSQL)
        {
            // Returns only the first result table of the batch.
            return ClientUtils.ExecuteSQL(sSQL).Tables[0];
        }

        public static string Value(string sSQL)
        {
            // First cell of the first row as text; throws if the query returns no rows.
            return Sql(sSQL).Rows[0][0].ToString();
        }

        public T Ctl<T>(string sName) where T : Control
        {
            // Searches nested controls too and takes the first match; a name that matches nothing
            // throws instead of returning null.
            return (T)Form.Controls.Find(sName, true)[0];
        }

        static object Raise(Control c, string sMethod, EventArgs e)
        {
            // OnKeyPress and OnClick are protected, so reflection calls them directly, with no
            // real input needed.
            return typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        /// <summary>A key typed into a control; returns the key as the handlers left it.</summary>
        public static char Key(Control c, char ch)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(ch);
            Raise(c, "OnKeyPress", e);
            // Handlers may change or suppress the key through KeyChar, so the caller can check
            // what they left.
            return e.KeyChar;
        }

        /// <summary>Types a text and Enter into a box.</summary>
        public static void Type(TextBox box, string sText)
        {
            // The text is set whole, with no key events for each character; only the Enter goes
            // through the key handlers.
            box.Text = sText;
            Key(box, '\r');
        }

        /// <summary>A click on a control that the operator can see and use.</summary>
        public static void Click(Control c)
        {
            Assert.True(c.Visible && c.Enabled, c.Name + " cannot be clicked");
            Raise(c, "OnClick", EventArgs.Empty);
        }

        public static Func<Form, DialogResult> Answer(DialogResult r)
        {
            // Ignores the form and always gives the same result.
            return f => r;
        }

        public static readonly Func<Form, DialogResult> Yes = Answer(DialogResult.Yes), OK = Answer(DialogResult.OK);

        /// <summary>
        /// Runs an action and answers each dialog it opens in turn; returns the text that each
        /// one showed (a message's text, else the dialog's first label or title).
        /// </summary>
        public static List<string> Dialogs(Action act, params Func<Form, DialogResult>[] answers)
        {
            List<string> lSeen = new List<string>();
            HashSet<Form> hDone = new HashSet<Form>();
            Timer t = new Timer { Interval = 30 };
            // This Windows Forms timer ticks on the UI thread, so it only fires while a message
            // loop is pumping, for example inside a dialog that the action shows modally.
            t.Tick += (s, e) =>
            {
                // Copies the open forms first, because answering a dialog closes it and changes
                // the collection.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // hDone stops a dialog that is still open after being answered from being
                    // counted and answered again.
                    if (!f.Modal || !f.Visible || hDone.Contains(f)) continue;
                    hDone.Add(f);
                    Label lab = f.Controls.OfType<Label>().FirstOrDefault();
                    lSeen.Add(lab != null ? lab.Text : f.Text);
                    // Answers go in order: with only OK given, the first dialog gets OK, the
                    // second (count 2 > 1 answer) gets Cancel. Setting DialogResult on a modal
                    // form closes it.
                    f.DialogResult = lSeen.Count <= answers.Length ? answers[lSeen.Count - 1](f) : DialogResult.Cancel;
                }
            };
            t.Start();
            // The action runs synchronously on this thread; the finally stops the timer even when
            // the action or an assert throws.
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            return lSeen;
        }

        public List<string> EnterWo(string sWo)
        {
            return Dialogs(() => Type(Ctl<TextBox>("editWo"), sWo), OK);
        }

        public List<string> EnterMachine(string sWo, string sMachine)
        {
            // The work order is set without Enter, so its own handler does not run; only the
            // machine code is submitted.
            Ctl<TextBox>("editWo").Text = sWo;
            return Dialogs(() => Type(Ctl<TextBox>("editMachineCode"), sMachine), OK);
        }

        /// <summary>Loads a machine's record by cycle name and plan date, and presses Start.</summary>
        public void Load(string sWo, string sMachine, string sCycle, string sPlanDate, bool bStart = true)
        {
            // Loading requires that entering the machine opened no dialog at all.
            Assert.Empty(EnterMachine(sWo, sMachine));
            ComboBox combCycle = Ctl<ComboBox>("combCycle"), combPlanDate = Ctl<ComboBox>("combPlanDate");
            if (combCycle.Text != sCycle)
                combCycle.SelectedIndex = combCycle.Items.IndexOf(sCycle);
            if (combPlanDate.Text != sPlanDate)
                combPlanDate.SelectedIndex = combPlanDate.Items.IndexOf(sPlanDate);
            // Start is only pressed while enabled, so a disabled button is skipped silently, not
            // asserted.
            if (bStart && Ctl<Button>("btnStart").Enabled)
                Click(Ctl<Button>("btnStart"));
        }

        public fMain.TControlData Item(int iInd)
        {
            return Form.tControlAdd[iInd];
        }
    }
}
