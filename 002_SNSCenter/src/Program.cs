/*
 * Runs the login window with an empty account list and no main account. When the window reports on
 * closing, it prints the main account, or that there is none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using KaixinHelper;

namespace SNSCenter
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            List<UserInfo> list = new List<UserInfo>();
            FrmLogin frmLogin = new FrmLogin(list, null);
            frmLogin.EndLogin += new _EndLogin(frmLogin_EndLogin);
            Application.Run(frmLogin);
        }

        static void frmLogin_EndLogin(UserInfo mainUser)
        {
            if (mainUser == null)
                Console.WriteLine("没有主账户");
            else
                Console.WriteLine("主账户: {0}", mainUser.Account);
        }
    }
}
