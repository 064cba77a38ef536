// 站点替身（stand-in）：SNSCenter 登录的站点在此无法取得，这个小程序代替它在本机回答登录和验证码图片。
// 用法: mono KaixinSite.exe 端口 账号:密码 [账号:密码 ...]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace KaixinSite
{
    class Program
    {
        private static Dictionary<string, string> _Accounts = new Dictionary<string, string>();
        //输错过密码、此后须带验证码登录的账户
        private static List<string> _NeedCode = new List<string>();
        //随机数对应的验证码
        private static Dictionary<string, string> _Codes = new Dictionary<string, string>();
        private static Random _Random = new Random();

        static void Main(string[] args)
        {
            for (int i = 1; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                _Accounts[args[i].Substring(0, colon)] = args[i].Substring(colon + 1);
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:{0}", args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                byte[] body = new byte[0];
                if (request.Url.AbsolutePath == "/login")
                {
                    string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                    body = Encoding.UTF8.GetBytes(Login(HttpUtility.ParseQueryString(form)));
                }
                else if (request.Url.AbsolutePath == "/verifyimg")
                {
                    context.Response.ContentType = "image/png";
                    body = VerifyImage(request.QueryString["rcode"]);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// 登录：ok 成功，verify 需要验证码，wrong 密码错误
        /// </summary>
        private static string Login(NameValueCollection form)
        {
            string account = form["email"];
            string password;
            if (_NeedCode.Contains(account))
            {
                string code;
                string rcode = form["rcode"] ?? "";
                if (!_Codes.TryGetValue(rcode, out code) || code != form["code"])
                {
                    return "verify";
                }
                _Codes.Remove(rcode);
            }
            if (!_Accounts.TryGetValue(account, out password) || password != form["password"])
            {
                if (!_NeedCode.Contains(account))
                {
                    _NeedCode.Add(account);
                }
                return "wrong";
            }
            return "ok";
        }

        /// <summary>
        /// 新的随机验证码，记在随机数下，画成 PNG
        /// </summary>
        private static byte[] VerifyImage(string rcode)
        {
            string code = _Random.Next(1000, 10000).ToString();
            _Codes[rcode ?? ""] = code;
            Console.WriteLine("verify {0} {1}", rcode, code);
            using (Bitmap bitmap = new Bitmap(140, 50))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawString(code, new Font(FontFamily.GenericMonospace, 24), Brushes.Black, 20, 8);
                }
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
