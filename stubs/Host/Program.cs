// Stand-in of the MES client program: it does the client's part and no more. It signs in the
// employee number given on the command line and opens the module's fMain.
using System;
using System.Data;
using System.Data.OracleClient;
using System.Diagnostics;
using System.Windows.Forms;
using DalsadexClass;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Signs the employee in and returns the module's form, or null (after a message) when
        /// the number is unknown.
        /// </summary>
        public static MachineMaintaindll.fMain OpenModule(string sEmpNo)
        {
            object[][] Params = {
                 new object[] { ParameterDirection.Input, OracleType.VarChar, "EMP_NO", sEmpNo }
            };
            DataSet ds = ClientUtils.ExecuteSQL("select EMP_ID, EMP_NO from DALSADEX.SYS_EMP where EMP_NO = :EMP_NO", Params);
            if (ds.Tables[0].Rows.Count == 0)
            {
                DalsadexCommon.Show_Message("Unknown employee " + sEmpNo, 0);
                return null;
            }
            ClientUtils.UserPara1 = ds.Tables[0].Rows[0]["EMP_ID"].ToString();
            ClientUtils.fLoginUser = ds.Tables[0].Rows[0]["EMP_NO"].ToString();
            ClientUtils.fFunctionName = "Machine Maintain";
            ClientUtils.fProgramName = "MES";
            DalsadexCommon.g_sFileVersion = FileVersionInfo.GetVersionInfo(typeof(MachineMaintaindll.fMain).Assembly.Location).FileVersion;
            return new MachineMaintaindll.fMain();
        }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Host.exe EMP_NO");
                return 2;
            }
            MachineMaintaindll.fMain f = OpenModule(args[0]);
            if (f == null)
                return 1;
            Application.Run(f);
            return 0;
        }
    }
}
