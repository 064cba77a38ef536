/*
 * Tests Kaixin against a KaixinSite process that Site starts under mono on port 8091, which must
 * match the site address configured for the tests. Site's constructor returns only after reading
 * the process's first console line, printed once its listener runs. Dispose kills the process and
 * waits for it to exit, so the port is free for the next test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using KaixinHelper;
using Xunit;

/// <summary>
/// The site stand-in stubs/KaixinSite on the port of the tests' App.config, with the given accounts.
/// </summary>
class Site : IDisposable
{
    private Process process;

    public Site(params string[] accounts)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "KaixinSite.exe 8091 " + string.Join(" ", accounts));
        info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        process = Process.Start(info);
        process.StandardOutput.ReadLine();
    }

    /// <summary>
    /// The code of the next verify picture, as the site writes it on its console.
    /// </summary>
    public string NextCode()
    {
        string line;
        // Skips console lines until one of the form "verify number code", and returns its third
        // field.
        while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("verify "))
        {
        }
        return line.Split(' ')[2];
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}

public class KaixinTests
{
    [Fact]
    public void AfterAWrongPasswordTheAccountNeedsTheCodeOfAFreshPicture()
    {
        using (Site site = new Site("alice:a1"))
        {
            UserInfo user = new UserInfo("alice", "a1");
            // A wrong password gives -1 and makes the site demand a code. After that, no code, a
            // wrong code and a wrong picture number each give 0, and the right pair gives 2, so
            // failed tries do not use up the code.
            Assert.Equal(-1, Kaixin.LoginAccount(new UserInfo("alice", "wrong"), null, null));
            Assert.Equal(0, Kaixin.LoginAccount(user, null, null));
            string num = null;
            Image image = Image.FromStream(Kaixin.GetLoginVerifyImage(user, ref num));
            Assert.Equal(140, image.Width);
            string code = site.NextCode();
            Assert.Equal(0, Kaixin.LoginAccount(user, code + "0", num));
            Assert.Equal(0, Kaixin.LoginAccount(user, code, "1"));
            Assert.Equal(2, Kaixin.LoginAccount(user, code, num));
            Assert.True(user.IsLogin);
        }
    }

    [Fact]
    public void NoSiteGivesOne()
    {
        // Nothing listens on the port, so the connection error surfaces as a WebException and
        // LoginAccount returns 1.
        Assert.Equal(1, Kaixin.LoginAccount(new UserInfo("alice", "a1"), null, null));
    }

    [Fact]
    public void AnAnswerItDoesNotKnowGivesMinusThree()
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:8091/");
        listener.Start();
        // Answers a single request with ?, a body LoginAccount does not know.
        listener.BeginGetContext(delegate(IAsyncResult result)
        {
            HttpListenerContext context = listener.EndGetContext(result);
            byte[] body = Encoding.UTF8.GetBytes("?");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }, null);
        Assert.Equal(-3, Kaixin.LoginAccount(new UserInfo("alice", "a1"), null, null));
        listener.Close();
    }
}
