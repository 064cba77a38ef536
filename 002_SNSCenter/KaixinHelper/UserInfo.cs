/*
 * Holds one account's name and password, fixed at construction, plus a login flag that
 * Kaixin.LoginAccount sets on success.
 */
using System;

namespace KaixinHelper
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class UserInfo
    {
        private string account;

        public string Account
        {
            get { return account; }
        }
        private string password;

        public string Password
        {
            get { return password; }
        }
        private bool islogin;

        /// <summary>
        /// 登录成功后为 true
        /// </summary>
        public bool IsLogin
        {
            get { return islogin; }
            set { islogin = value; }
        }

        public UserInfo(string _account, string _password)
        {
            account = _account;
            password = _password;
        }
    }
}
