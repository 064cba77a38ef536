/*
 * Drives the real login window end to end. Each test starts a Site process first and the Window
 * second, so disposal closes the window before the site is killed. Window runs the program's start
 * on a shared STA thread and records message box texts on a watcher thread; the test thread acts
 * on controls through Invoke. Every wait fails the test after about ten seconds. Users.xml is
 * written before a window opens to preload remembered accounts, and it is deleted when the window
 * closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using KaixinHelper;
using SNSCenter;
using Xunit;

/// <summary>
/// SNSCenter started through its own Main, or as the given start opens it; every message box is
/// closed as soon as it shows and its text kept in Messages. All starts share one thread that keeps handling messages between
/// them, as the program's does: Mono posts the site requests' asynchronous work to the first
/// thread that ran a window.
/// </summary>
class Window : IDisposable
{
    /// <summary>
    /// GetMyPath ends with a separator, so the file name is appended directly; the program loads
    /// remembered accounts from this file and saves them to it.
    /// </summary>
    public static string UsersXml = KaixinHelper.Files.GetMyPath("Main") + "Users.xml";
    /// <summary>
    /// Each Set releases a single wait: start hands the main thread one run, and ended tells
    /// Dispose that the run has returned.
    /// </summary>
    private static AutoResetEvent start = new AutoResetEvent(false);
    private static AutoResetEvent ended = new AutoResetEvent(false);
    private static Thread main;
    /// <summary>
    /// Static and overwritten by each constructor before start is set, which holds only because the
    /// tests run one at a time.
    /// </summary>
    private static ThreadStart run;
    public FrmLogin Form;
    public List<string> Messages = new List<string>();
    private bool running = true;
    private Thread watcher;

    /// <summary>
    /// Runs the program's Main by reflection: the target is null because Main is static, and the
    /// arguments are null because it takes none. The call returns only when its message loop ends.
    /// </summary>
    public Window() : this(delegate { typeof(FrmLogin).Assembly.EntryPoint.Invoke(null, null); })
    {
    }

    public Window(ThreadStart open)
    {
        run = open;
        if (main == null)
        {
            main = new Thread(delegate()
            {
                while (true)
                {
                    // Waits for the next start in 50 ms slices, pumping messages in between.
                    while (!start.WaitOne(50))
                        Application.DoEvents();
                    run();
                    ended.Set();
                }
            });
            main.IsBackground = true;
            // Windows Forms needs a single-threaded apartment, and the state can only be set
            // before Start.
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
        }
        start.Set();
        // A form counts only once its handle exists, so Invoke on it works; the test then waits
        // for the form to be shown before watching for message boxes.
        WaitFor(delegate { return FindForms(typeof(FrmLogin)).Count > 0; });
        Form = (FrmLogin)FindForms(typeof(FrmLogin))[0];
        WaitFor(delegate { return Form.Visible; });
        watcher = new Thread(CloseMessageBoxes);
        watcher.Start();
    }

    /// <summary>
    /// Walks Application.OpenForms from a non-UI thread. If the UI thread opens or closes a form
    /// meanwhile, enumeration throws InvalidOperationException and the forms found so far are
    /// returned; pollers simply ask again.
    /// </summary>
    private static List<Form> FindForms(Type type)
    {
        List<Form> found = new List<Form>();
        try
        {
            foreach (Form form in Application.OpenForms)
            {
                if (type.IsInstanceOfType(form) && form.IsHandleCreated)
                    found.Add(form);
            }
        }
        catch (InvalidOperationException)
        {
        }
        return found;
    }

    private void CloseMessageBoxes()
    {
        // Message boxes are found through a private nested form type, and their text through a
        // private field of it, so this depends on the Windows Forms implementation in use.
        Type type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        // A box stays in OpenForms until its queued Close runs, so remembered boxes are skipped to
        // record each box's text once; two boxes with the same text are both recorded.
        List<Form> closed = new List<Form>();
        while (running)
        {
            foreach (Form box in FindForms(type))
            {
                if (!closed.Contains(box) && box.Visible)
                {
                    closed.Add(box);
                    lock (Messages)
                        Messages.Add((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.BeginInvoke((MethodInvoker)delegate { box.Close(); });
                }
            }
            Thread.Sleep(50);
        }
    }

    public T Get<T>(string name) where T : Control
    {
        return (T)Form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Invoke waits for the delegate on the form's thread, so values it assigns to captured locals
    /// are ready when Do returns.
    /// </summary>
    public void Do(MethodInvoker action)
    {
        Form.Invoke(action);
    }

    /// <summary>
    /// At most 200 polls of 50 ms, about ten seconds, then one last check as the assertion, so a
    /// condition met at the very end still passes.
    /// </summary>
    public void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
            Thread.Sleep(50);
        Assert.True(done());
    }

    public bool Shows(string message)
    {
        lock (Messages)
            return Messages.Contains(message);
    }

    public string[] Items(string name)
    {
        string[] items = null;
        Do(delegate
        {
            ListBox list = Get<ListBox>(name);
            items = new string[list.Items.Count];
            list.Items.CopyTo(items, 0);
        });
        return items;
    }

    public string[] LoggedIn()
    {
        // Entries read as account|主 for the main account and account|次 for the others, newest
        // first, as the tests expect.
        return Items("lsb_IsLoginAccount");
    }

    /// <summary>
    /// Logs in a new account with 登录 and waits until the window is usable again.
    /// </summary>
    public void Login(string account, string password)
    {
        Do(delegate
        {
            Get<TextBox>("txb_Account").Text = account;
            Get<TextBox>("txb_Password").Text = password;
            Get<Button>("btn_Login").PerformClick();
        });
        WaitFor(delegate { bool enabled = false; Do(delegate { enabled = Form.Enabled; }); return enabled; });
    }

    /// <summary>
    /// Enters the code of the verify picture shown and logs in with 验证.
    /// </summary>
    public void Verify(Site site, int loggedIn)
    {
        // Taken first: NextCode blocks until the site logs the code of the picture it served.
        // loggedIn is the number of entries expected after the verify login.
        string code = site.NextCode();
        PictureBox picture = Get<PictureBox>("picB_VerifyCode");
        Panel panel = Get<Panel>("pl_VerifyLogin");
        WaitFor(delegate { return picture.Image != null && panel.Enabled; });
        Do(delegate
        {
            Get<TextBox>("txb_VerifyCode").Text = code;
            Get<Button>("btn_VerifyLogin").PerformClick();
        });
        WaitFor(delegate { return LoggedIn().Length == loggedIn; });
    }

    /// <summary>
    /// Closing the form ends the message loop, and waiting on ended keeps the next Window from
    /// starting early. File.Delete does nothing when the file is absent.
    /// </summary>
    public void Dispose()
    {
        Do(delegate { Form.Close(); });
        ended.WaitOne();
        running = false;
        watcher.Join();
        File.Delete(UsersXml);
    }
}

public class FrmLoginTests
{
    /// <summary>
    /// The first account becomes main and later ones are listed above it as secondary. Logging in a
    /// listed account again is refused with a message, and the main check box stays disabled.
    /// </summary>
    [Fact]
    public void LogsInNewAccountsFirstAsMain()
    {
        using (new Site("alice:a1", "bob:b1"))
        using (Window window = new Window())
        {
            window.Login("alice", "a1");
            Assert.Equal(new string[] { "alice|主" }, window.LoggedIn());
            window.Login("bob", "b1");
            Assert.Equal(new string[] { "bob|次", "alice|主" }, window.LoggedIn());
            window.Login("alice", "a1");
            Assert.True(window.Shows("此账户已经登录"));
            bool enabled = true;
            window.Do(delegate { enabled = window.Get<CheckBox>("chb_IsMainUser").Enabled; });
            Assert.False(enabled);
        }
    }

    [Fact]
    public void AnAccountLoggedInBesideAGivenMainIsSecond()
    {
        // Already marked logged in and passed as main, so the window starts with it listed;
        // Assert.Same checks that this very object comes back through EndLogin on closing.
        UserInfo main = new UserInfo("alice", "a1");
        main.IsLogin = true;
        UserInfo ended = null;
        using (new Site("bob:b1"))
        using (Window window = new Window(delegate
        {
            FrmLogin form = new FrmLogin(new List<UserInfo>(new UserInfo[] { main }), main);
            form.EndLogin += delegate(UserInfo user) { ended = user; };
            Application.Run(form);
        }))
        {
            window.Login("bob", "b1");
            Assert.Equal(new string[] { "bob|次", "alice|主" }, window.LoggedIn());
        }
        Assert.Same(main, ended);
    }

    [Fact]
    public void LoginErrorsShowTheirMessagesAndLeaveTheWindowUsable()
    {
        using (Window window = new Window())
        {
            // No site process runs yet, so the request cannot connect and the window shows its
            // request-failure message.
            window.Login("alice", "a1");
            Assert.True(window.Shows("wap登录失败"));
            using (new Site("alice:a1"))
            {
                window.Login("alice", "");
                Assert.True(window.Shows("请输入账号或密码."));
                window.Login("alice", "wrong");
                Assert.True(window.Shows("密码错误"));
                Assert.Empty(window.LoggedIn());
            }
        }
    }

    [Fact]
    public void AfterAWrongPasswordLogsInWithTheVerifyCode()
    {
        File.WriteAllText(Window.UsersXml, "<UserList><User><Account>bob</Account><Password>b1</Password></User></UserList>");
        using (Site site = new Site("alice:a1", "bob:b1"))
        using (Window window = new Window())
        {
            // A wrong password makes the site ask this account for a code, so the next correct
            // login goes through the verify panel.
            window.Login("alice", "wrong");
            window.Login("alice", "a1");
            window.Verify(site, 1);
            Assert.Equal("alice|主", window.LoggedIn()[0]);
            // a remembered account logs in with its own password, not with the text boxes'
            window.Login("bob", "wrong");
            window.Do(delegate
            {
                window.Get<ListBox>("lsb_MemoryAccount").SetSelected(0, true);
                window.Get<Button>("btn_LoginMemoried").PerformClick();
            });
            window.Verify(site, 2);
            Assert.Equal("bob|次", window.LoggedIn()[0]);
        }
    }

    [Fact]
    public void SavesEachLoggedInAccountOnce()
    {
        File.Delete(Window.UsersXml);
        using (new Site("alice:a1", "bob:b1"))
        using (Window window = new Window())
        {
            window.Login("alice", "a1");
            window.Login("bob", "b1");
            window.Do(delegate { window.Get<Button>("btn_SaveLoginAccount").PerformClick(); });
            window.Do(delegate { window.Get<Button>("btn_SaveLoginAccount").PerformClick(); });
            Assert.True(window.Shows("保存完成."));
            XmlDocument doc = new XmlDocument();
            doc.Load(Window.UsersXml);
            // InnerText joins every account and password in document order, so this checks that
            // each account was saved once, in login order, despite the two clicks.
            Assert.Equal("alicea1bobb1", doc.DocumentElement.InnerText);
        }
    }

    [Fact]
    public void RemembersSavedAccountsAndLogsInTheSelected()
    {
        File.WriteAllText(Window.UsersXml, "<UserList><User><Account>alice</Account><Password>a1</Password></User>"
            + "<User><Account>bob</Account><Password>b1</Password></User></UserList>");
        using (new Site("alice:a1", "bob:b1"))
        using (Window window = new Window())
        {
            window.WaitFor(delegate { return window.Items("lsb_MemoryAccount").Length == 2; });
            // Remembered accounts are listed in the reverse of their order in the file.
            Assert.Equal(new string[] { "bob|b1", "alice|a1" }, window.Items("lsb_MemoryAccount"));
            ListBox memory = window.Get<ListBox>("lsb_MemoryAccount");
            string account = null;
            window.Do(delegate
            {
                memory.SetSelected(1, true);
                // OnDoubleClick is protected, so it is invoked by reflection to raise DoubleClick,
                // which fills the text boxes from the selected entry.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(memory, new object[] { EventArgs.Empty });
                account = window.Get<TextBox>("txb_Account").Text + "|" + window.Get<TextBox>("txb_Password").Text;
                memory.SetSelected(0, true);
                window.Get<Button>("btn_LoginMemoried").PerformClick();
            });
            Assert.Equal("alice|a1", account);
            window.WaitFor(delegate { return window.LoggedIn().Length == 2; });
            // Both remembered accounts end up logged in, exactly one of them as main.
            Assert.Single(window.LoggedIn(), delegate(string item) { return item.EndsWith("主"); });
        }
    }

    [Fact]
    public void RemovesTheSelectedAccountAndFreesTheMainCheckBox()
    {
        using (new Site("alice:a1", "bob:b1"))
        using (Window window = new Window())
        {
            window.Login("alice", "a1");
            window.Login("bob", "b1");
            window.Do(delegate { window.Get<Button>("btn_DeleteLoginAccount").PerformClick(); });
            Assert.True(window.Shows("请先选中欲删除账户"));
            bool enabled = false;
            window.Do(delegate
            {
                window.Get<ListBox>("lsb_IsLoginAccount").SelectedItem = "alice|主";
                window.Get<Button>("btn_DeleteLoginAccount").PerformClick();
                enabled = window.Get<CheckBox>("chb_IsMainUser").Enabled;
            });
            Assert.Equal(new string[] { "bob|次" }, window.LoggedIn());
            Assert.True(enabled);
            Assert.Single(window.Form._UserList);
        }
    }

    [Fact]
    public void ClosingPrintsTheMainAccount()
    {
        // Output is redirected before the window opens and restored only after disposal has closed
        // it, so the line the handler writes on closing is captured.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            using (new Site("alice:a1"))
            using (Window window = new Window())
            {
                window.Login("alice", "a1");
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("主账户: alice", output.ToString());
    }
}
