/*
 * Logs an account in to the configured site and fetches verify pictures. LoginAccount posts the
 * login form, adding the code and picture number when given, and maps the one-word answer to a
 * status. GetLoginVerifyImage picks the number that ties a picture to the next login. After status
 * 0, a caller fetches a picture and logs in again with its code and that same number.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace KaixinHelper
{
    /// <summary>
    /// 站点登录，地址取自配置 KaixinSite
    /// </summary>
    public class Kaixin
    {
        private static string Site
        {
            get { return ConfigurationManager.AppSettings["KaixinSite"]; }
        }

        /// <summary>
        /// 登录账户
        /// </summary>
        /// <param name="verifycode">验证码，不需要时为 null</param>
        /// <param name="verifyrandomnum">验证码图片的随机数</param>
        /// <returns>2 登录成功，1 请求失败，0 需要验证码，-1 密码错误，-3 未知回应</returns>
        public static int LoginAccount(UserInfo user, string verifycode, string verifyrandomnum)
        {
            string data = "email=" + Uri.EscapeDataString(user.Account) + "&password=" + Uri.EscapeDataString(user.Password);
            if (verifycode != null)
            {
                // When a code is given, verifyrandomnum must not be null, since
                // Uri.EscapeDataString throws on null.
                data += "&code=" + Uri.EscapeDataString(verifycode) + "&rcode=" + Uri.EscapeDataString(verifyrandomnum);
            }
            string answer;
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // Site is joined to the path directly, so the configured base address must end
                // with a slash.
                answer = client.UploadString(Site + "login", data);
            }
            catch (WebException)
            {
                return 1;
            }
            // Matching is exact; only ok changes IsLogin, and any other body gives -3.
            switch (answer)
            {
                case "ok":
                    user.IsLogin = true;
                    return 2;
                case "verify":
                    return 0;
                case "wrong":
                    return -1;
            }
            return -3;
        }

        /// <summary>
        /// 取得一张新的验证码图片
        /// </summary>
        /// <param name="verifyrandomnum">设为这张图片的随机数</param>
        /// <returns>图片数据</returns>
        public static Stream GetLoginVerifyImage(UserInfo user, ref string verifyrandomnum)
        {
            // Six digits from 100000 to 999999; the caller's value is replaced, not read.
            verifyrandomnum = new Random().Next(100000, 1000000).ToString();
            WebClient client = new WebClient();
            return new MemoryStream(client.DownloadData(Site + "verifyimg?rcode=" + verifyrandomnum));
        }
    }
}
