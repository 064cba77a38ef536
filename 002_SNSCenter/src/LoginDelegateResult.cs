/*
 * Declares the login window's closing callback and a delegate with the same parameters and result
 * as Kaixin.LoginAccount. It also defines an immutable pair of an account and such a delegate,
 * both set once in the constructor and readable only through getters.
 */
using System;
using KaixinHelper;

namespace SNSCenter
{
    /// <summary>
    /// 登录窗口关闭时交出主账户
    /// </summary>
    public delegate void _EndLogin(UserInfo mainUser);

    /// <summary>
    /// 异步登录，即 Kaixin.LoginAccount
    /// </summary>
    public delegate int Delegate_Login(UserInfo user, string verifycode, string verifyrandomnum);

    /// <summary>
    /// 异步登录的状态：登录的账户和用来 EndInvoke 的委托
    /// </summary>
    public class LoginDelegateResult
    {
        private UserInfo user;

        public UserInfo User
        {
            get { return user; }
        }
        private Delegate_Login delegate_result;

        public Delegate_Login Delegate_result
        {
            get { return delegate_result; }
        }

        public LoginDelegateResult(UserInfo _user, Delegate_Login dg)
        {
            user = _user;
            delegate_result = dg;
        }
    }
}
