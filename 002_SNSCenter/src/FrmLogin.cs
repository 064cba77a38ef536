/*
 * Runs a login window that signs accounts in on a background thread, tracks which accounts are
 * logged in and which one is the main account, and stores account and password pairs in Users.xml.
 * Each login button calls Login, and LoginCallBack then handles the result on the worker thread,
 * marshalling UI changes back with Invoke. A result of 0 switches the form into verify-code mode.
 * The next attempt then reuses VerifyUser and VerifyRandomNum from that callback. When the form
 * closes, the EndLogin event receives the main account, or null if there is none.
 */
#region Using directives

using System;

using System.Xml;

using System.IO;
using System.Windows.Forms;
using System.Drawing;

using KaixinHelper;
using System.Collections.Generic;
using PluginHelper;

#endregion

namespace SNSCenter
{
	public class FrmLogin : Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btn_LoginMemoried;
		private System.Windows.Forms.Button btn_DeleteLoginAccount;
		private System.Windows.Forms.TextBox txb_Account;
		private System.Windows.Forms.TextBox txb_Password;
		private System.Windows.Forms.Button btn_Login;
		private System.Windows.Forms.PictureBox picB_VerifyCode;
		private System.Windows.Forms.Button btn_VerifyLogin;
		private System.Windows.Forms.ListBox lsb_MemoryAccount;
		private System.Windows.Forms.ListBox lsb_IsLoginAccount;
		private TextBox txb_VerifyCode;
		private Panel pl_VerifyLogin;
		private GroupBox grpB_LoginNew;
		private Label label2;
		private Label label1;
		private Button btn_SaveLoginAccount;
		private CheckBox chb_IsMainUser;
		/// <summary>
		/// Main account; only one may exist, so the checkbox stays disabled while this is set.
		/// </summary>
		private UserInfo _MainUser;
		public event _EndLogin EndLogin;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Filled by ref from GetLoginVerifyImage in the result-0 branch and sent back with the
		/// typed code.
		/// </summary>
		private string VerifyRandomNum=null;
		private UserInfo VerifyUser=null;
		/// <summary>
		/// Holds the caller's list object itself, so adds and removes here change the caller's list
		/// too.
		/// </summary>
		public List<KaixinHelper.UserInfo> _UserList;
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		public FrmLogin(List<KaixinHelper.UserInfo> list,UserInfo MainUser)
		{			
			InitializeComponent();

			_UserList = list;

			// A main account already exists, so new logins can't claim that role.
			if (MainUser != null)
			{
				_MainUser = MainUser;
				this.chb_IsMainUser.Checked = false;
				this.chb_IsMainUser.Enabled = false;
			}
		}
		private void FrmLogin_Load(object sender, System.EventArgs e)
		{
			bool stats;

			foreach (UserInfo user in _UserList)
			{
				stats = false;

				if (_MainUser != null)
					stats = (user.Account == _MainUser.Account);

				// Only users flagged as logged in are shown; the entry is tagged as main when its
				// account equals _MainUser's.
				if (user.IsLogin)
				{
					AddToIsLoginList(user.Account, stats);
				}
			}
			LoadAccount();
		}

		private void btn_Login_Click(object sender, System.EventArgs e)
		{
			if (txb_Account.Text == "" || txb_Password.Text == "")
			{
				MessageBox.Show("请输入账号或密码.");
			}
			else
			{
				string acc = txb_Account.Text;
				string pwd = txb_Password.Text;
				// CheckIsLoginList returns false when the account is already listed as logged in.
				if (!CheckIsLoginList(acc))
				{
					MessageBox.Show("此账户已经登录");
					return;
				}
				UserInfo newuser = new UserInfo(acc, pwd);

				Login(newuser,null,null);
				// Disabled until LoginCallBack runs, which re-enables the form for every result.
				this.Enabled = false;
			}
		}
		
		private void btn_VerifyLogin_Click(object sender, System.EventArgs e)
		{
			string acc = VerifyUser.Account;
			string pwd = VerifyUser.Password;
			string verifycode = txb_VerifyCode.Text;

			UserInfo temp = new UserInfo(acc, pwd);
			Login(temp, verifycode, VerifyRandomNum);
		}

		private void btn_LoginMemoried_Click(object sender, System.EventArgs e)
		{
			if (lsb_MemoryAccount.SelectedItem == null)
			{
				MessageBox.Show("请先选中欲登录账户");
			}
			else
			{
				// Starts one async login per selected row; the first row that is already logged in
				// stops the remaining rows.
				for (int j = 0; j < lsb_MemoryAccount.SelectedItems.Count; j++)
				{
					string acc, pwd;
					// The split is limited to 2 parts, so "abc|p|q" gives account "abc" and
					// password "p|q".
					string[] s = lsb_MemoryAccount.SelectedItems[j].ToString().Split(new char[] { '|' }, 2);
					acc = s[0];
					pwd = s[1];
					if (!CheckIsLoginList(acc))
					{
						MessageBox.Show("此账户已经登录");
						return;
					}
					UserInfo newuser = new UserInfo(acc, pwd);

					Login(newuser,null, null);
					this.Enabled = false;
				}
			}
		}

		private void btn_DeleteLoginAccount_Click(object sender, System.EventArgs e)
		{
			if (lsb_IsLoginAccount.SelectedItem == null)
			{
				MessageBox.Show("请先选中欲删除账户");
			}
			else
			{
				object obj = lsb_IsLoginAccount.SelectedItem;
				string[] temp = obj.ToString().Split('|');
				// temp[1] is the "主"/"次" tag written by AddToIsLoginList; "主" means main.
				string strAcc = temp[0];

				foreach (UserInfo user in _UserList)
				{
					if (user.Account == strAcc)
					{
						_UserList.Remove(user);
						this.lsb_IsLoginAccount.Items.Remove(obj);
						if (temp[1] == "主")
						{
							_MainUser = null;
							this.chb_IsMainUser.Enabled = true;
						}
						// The break is required, because the loop has just removed from the list
						// it is enumerating.
						break;
					}
				}
			}
		}

		private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
		{			
			EndLogin(_MainUser);
		}

		private void Login(UserInfo user,string verifycode,string verifyrandomnum)
		{
			// BeginInvoke runs LoginAccount on a thread-pool thread; the state object carries the
			// user and the delegate so the callback can call EndInvoke.
			Delegate_Login dgLogin = new Delegate_Login(Kaixin.LoginAccount);

			dgLogin.BeginInvoke(user, verifycode,verifyrandomnum, new AsyncCallback(LoginCallBack),
				new LoginDelegateResult(user, dgLogin));
		}

		private void LoginCallBack(IAsyncResult itfResult)
		{
			LoginDelegateResult dgResult = (LoginDelegateResult)itfResult.AsyncState;
			// Runs on the worker thread, so every control change below goes through Invoke.
			int result = dgResult.Delegate_result.EndInvoke(itfResult);
			UserInfo user = dgResult.User;

			MethodInvoker mi;

			switch (result)
			{
				// Success: the account is added and, if the checkbox is checked, becomes main;
				// clearing the checkbox means later logins are secondary.
				case 2:
					ChangeLoginMode(true);
					//账户列表和主账户复选框只在窗口线程上改动
					this.Invoke((MethodInvoker)delegate
					{
						_UserList.Add(user);
						AddToIsLoginList(user.Account, chb_IsMainUser.Checked);
						if (chb_IsMainUser.Checked)
						{
							_MainUser = user;
							this.chb_IsMainUser.Checked = false;
							this.chb_IsMainUser.Enabled = false;
						}
					});
					mi = delegate
					{
						this.Enabled = true;
						txb_Account.Text = "";
						txb_Password.Text = "";
					}; this.Invoke(mi);

					break;
				case 1:
					MessageBox.Show("wap登录失败");
					break;
				case 0:
					VerifyUser = user;
					// The image is fetched on this worker thread; the ref argument stores the
					// random value that the verify button sends back later.
					Image image = Image.FromStream(KaixinHelper.Kaixin.GetLoginVerifyImage(user, ref VerifyRandomNum));
					this.Invoke((MethodInvoker)delegate
					{
						picB_VerifyCode.Image = image;
					});
					this.ChangeLoginMode(false);					
					break;
				case -1:
					MessageBox.Show("密码错误");
					break;
				case -2:
					MessageBox.Show("密码加密错误");
					break;
				case -3:
					MessageBox.Show("未知错误,login-3");
					break;
			}
			this.Invoke((MethodInvoker)delegate{
				this.Enabled = true;
			});
		}
		/// <summary>
		/// Exactly one of the two areas is enabled: the new-login group when mode is true, the
		/// verify panel when it is false.
		/// </summary>
		private void ChangeLoginMode(bool mode) //true为新用户登录，false为验证码登录
		{
			this.Invoke((MethodInvoker)delegate
			{
				if (mode)
				{
					this.grpB_LoginNew.Enabled = true;
					this.pl_VerifyLogin.Enabled = false;
				}
				else
				{
					this.grpB_LoginNew.Enabled = false;
					this.pl_VerifyLogin.Enabled = true;
				}
			});
		}
		private void btn_SaveLoginAccount_Click(object sender, EventArgs e)
		{
			SaveAccount();
		}

		private void SaveAccount()
		{
			string path = KaixinHelper.Files.GetMyPath("Main") + "Users.xml";

			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver keeps the document from fetching external resources while loading.
			xmlDoc.XmlResolver = null;

			XmlNode node, xmlnode;

			// A missing file is first created with a declaration and an empty UserList root, so
			// the Load below always finds that root.
			if (!File.Exists(path))
			{
				xmlnode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
				
				xmlDoc.AppendChild(xmlnode);

				node = xmlDoc.CreateNode(XmlNodeType.Element, "UserList", "");
				xmlDoc.AppendChild(node);

				xmlDoc.Save(path);
			}

			xmlDoc.Load(path);
			node = xmlDoc.SelectSingleNode("UserList");

			bool shouldwrite;

			//看要保存的账户是否已经存在于Users.xml中
			foreach (UserInfo user in _UserList)
			{
				shouldwrite = true;
				foreach (XmlNode pnode in xmlDoc.SelectSingleNode("UserList").ChildNodes)
				{
					// Each child of UserList, and of each User, must be an element, because the
					// cast throws otherwise.
					XmlElement element = (XmlElement)pnode;
					if (element.Name == "User")
					{
						XmlNodeList nodes = element.ChildNodes;
						foreach (XmlNode subnode in nodes)
						{
							XmlElement subelement = (XmlElement)subnode;
							if (subelement.Name == "Account")
							{
								if (subelement.InnerText == user.Account)
									shouldwrite = false;
							}
						}
					}
				}
				if (shouldwrite)
				{
					XmlElement xmlele = xmlDoc.CreateElement("User");

					//创建一个<Account>节点
					XmlElement xmlacc = xmlDoc.CreateElement("Account");

					//设置<Account>节点的文本字符串
					xmlacc.InnerText = user.Account;

					//创建一个<Password>节点
					XmlElement xmlpwd = xmlDoc.CreateElement("Password");

					//设置<Password>节点的文本字符串
					xmlpwd.InnerText = user.Password;

					//添加到<User>节点中
					xmlele.AppendChild(xmlacc);
					xmlele.AppendChild(xmlpwd);

					//添加到<UserList>节点中
					node.AppendChild(xmlele);
				}
			}
			
			// The whole document is rewritten, including entries that were already in the file.
			xmlDoc.Save(path);
			
			MessageBox.Show("保存完成.");
		}

		private void LoadAccount()
		{
			string path = KaixinHelper.Files.GetMyPath("Main") + "Users.xml";
			
			if (!File.Exists(path))
				return;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			
			xmlDoc.Load(path);

			// Throws if the file has no UserList root.
			XmlNodeList nodelist = xmlDoc.SelectSingleNode("UserList").ChildNodes;
			
			//遍历<UserList>的每个节点
			XmlElement xmlele;
			XmlNodeList nodes;
			string strAcc, strPwd;
			XmlElement subEle;
			foreach (XmlNode node in nodelist)
			{
				xmlele = (XmlElement)node;
				if (xmlele.Name == "User")
				{
					nodes = xmlele.ChildNodes;
					strAcc = "";
					strPwd = "";
					foreach (XmlNode subnode in nodes)
					{
						subEle = (XmlElement)subnode;
						if (subEle.Name == "Account")
						{
							strAcc = subEle.InnerText;
						}
						if (subEle.Name == "Password")
						{
							strPwd = subEle.InnerText;
						}
					}
					// Inserting at index 0 shows entries in reverse file order; a missing Account
					// or Password child leaves "" in its place.
					lsb_MemoryAccount.Items.Insert(0, strAcc + "|" + strPwd);
				}
			}
		}

		private void lsb_MemoryAccount_DoubleClick(object sender, System.EventArgs e)
		{
			ListBox lsb_tmp = (ListBox)sender;
			try
			{
				// With nothing selected, SelectedIndex is -1; the resulting exception is
				// swallowed, so the text boxes stay unchanged.
				string[] entity = lsb_tmp.Items[lsb_tmp.SelectedIndex].ToString().Split(new char[] { '|' }, 2);
				txb_Account.Text = entity[0];
				txb_Password.Text = entity[1];
			}
			catch (Exception)
			{ }
		}
		private void AddToIsLoginList(string str, bool stats)
		{
			// For example, "abc" with stats true becomes "abc|主"; other methods split on '|' to
			// read both parts back.
			str = str + "|" + (stats ? "主" : "次");
			// Invoke lets LoginCallBack call this from its worker thread as well as from the UI
			// thread.
			this.Invoke((MethodInvoker)delegate
			{
				this.lsb_IsLoginAccount.Items.Insert(0, str);
			});
		}
		private bool CheckIsLoginList(string acc)
		{
			foreach (string acc2 in this.lsb_IsLoginAccount.Items)
			{
				// Only the text before the first '|' is compared, so the 主/次 tag doesn't affect
				// the match.
				if (acc2.Split('|')[0] == acc)
					return false;
			}
			return true;
		}
		
	#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lsb_MemoryAccount = new System.Windows.Forms.ListBox();
			this.btn_LoginMemoried = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btn_SaveLoginAccount = new System.Windows.Forms.Button();
			this.lsb_IsLoginAccount = new System.Windows.Forms.ListBox();
			this.btn_DeleteLoginAccount = new System.Windows.Forms.Button();
			this.txb_Account = new System.Windows.Forms.TextBox();
			this.txb_Password = new System.Windows.Forms.TextBox();
			this.btn_Login = new System.Windows.Forms.Button();
			this.picB_VerifyCode = new System.Windows.Forms.PictureBox();
			this.btn_VerifyLogin = new System.Windows.Forms.Button();
			this.txb_VerifyCode = new System.Windows.Forms.TextBox();
			this.pl_VerifyLogin = new System.Windows.Forms.Panel();
			this.grpB_LoginNew = new System.Windows.Forms.GroupBox();
			this.chb_IsMainUser = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picB_VerifyCode)).BeginInit();
			this.pl_VerifyLogin.SuspendLayout();
			this.grpB_LoginNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lsb_MemoryAccount);
			this.groupBox1.Controls.Add(this.btn_LoginMemoried);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(166, 198);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "已记录账户";
			// 
			// lsb_MemoryAccount
			// 
			this.lsb_MemoryAccount.FormattingEnabled = true;
			this.lsb_MemoryAccount.Location = new System.Drawing.Point(8, 17);
			this.lsb_MemoryAccount.Name = "lsb_MemoryAccount";
			this.lsb_MemoryAccount.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lsb_MemoryAccount.Size = new System.Drawing.Size(151, 147);
			this.lsb_MemoryAccount.TabIndex = 5;
			this.lsb_MemoryAccount.DoubleClick += new System.EventHandler(this.lsb_MemoryAccount_DoubleClick);
			// 
			// btn_LoginMemoried
			// 
			this.btn_LoginMemoried.Location = new System.Drawing.Point(100, 169);
			this.btn_LoginMemoried.Name = "btn_LoginMemoried";
			this.btn_LoginMemoried.Size = new System.Drawing.Size(60, 23);
			this.btn_LoginMemoried.TabIndex = 4;
			this.btn_LoginMemoried.Text = "登录";
			this.btn_LoginMemoried.UseVisualStyleBackColor = true;
			this.btn_LoginMemoried.Click += new System.EventHandler(this.btn_LoginMemoried_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btn_SaveLoginAccount);
			this.groupBox2.Controls.Add(this.lsb_IsLoginAccount);
			this.groupBox2.Controls.Add(this.btn_DeleteLoginAccount);
			this.groupBox2.Location = new System.Drawing.Point(365, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(166, 198);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "已登录账户";
			// 
			// btn_SaveLoginAccount
			// 
			this.btn_SaveLoginAccount.Location = new System.Drawing.Point(9, 169);
			this.btn_SaveLoginAccount.Name = "btn_SaveLoginAccount";
			this.btn_SaveLoginAccount.Size = new System.Drawing.Size(60, 23);
			this.btn_SaveLoginAccount.TabIndex = 7;
			this.btn_SaveLoginAccount.Text = "保存";
			this.btn_SaveLoginAccount.UseVisualStyleBackColor = true;
			this.btn_SaveLoginAccount.Click += new System.EventHandler(this.btn_SaveLoginAccount_Click);
			// 
			// lsb_IsLoginAccount
			// 
			this.lsb_IsLoginAccount.FormattingEnabled = true;
			this.lsb_IsLoginAccount.Location = new System.Drawing.Point(9, 17);
			this.lsb_IsLoginAccount.Name = "lsb_IsLoginAccount";
			this.lsb_IsLoginAccount.Size = new System.Drawing.Size(150, 147);
			this.lsb_IsLoginAccount.TabIndex = 6;
			// 
			// btn_DeleteLoginAccount
			// 
			this.btn_DeleteLoginAccount.Location = new System.Drawing.Point(100, 169);
			this.btn_DeleteLoginAccount.Name = "btn_DeleteLoginAccount";
			this.btn_DeleteLoginAccount.Size = new System.Drawing.Size(60, 23);
			this.btn_DeleteLoginAccount.TabIndex = 5;
			this.btn_DeleteLoginAccount.Text = "删除";
			this.btn_DeleteLoginAccount.UseVisualStyleBackColor = true;
			this.btn_DeleteLoginAccount.Click += new System.EventHandler(this.btn_DeleteLoginAccount_Click);
			// 
			// txb_Account
			// 
			this.txb_Account.Location = new System.Drawing.Point(46, 17);
			this.txb_Account.Name = "txb_Account";
			this.txb_Account.Size = new System.Drawing.Size(118, 20);
			this.txb_Account.TabIndex = 2;
			// 
			// txb_Password
			// 
			this.txb_Password.Location = new System.Drawing.Point(46, 43);
			this.txb_Password.Name = "txb_Password";
			this.txb_Password.PasswordChar = '*';
			this.txb_Password.Size = new System.Drawing.Size(118, 20);
			this.txb_Password.TabIndex = 3;
			// 
			// btn_Login
			// 
			this.btn_Login.Location = new System.Drawing.Point(104, 69);
			this.btn_Login.Name = "btn_Login";
			this.btn_Login.Size = new System.Drawing.Size(60, 23);
			this.btn_Login.TabIndex = 6;
			this.btn_Login.Text = "登录";
			this.btn_Login.UseVisualStyleBackColor = true;
			this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
			// 
			// picB_VerifyCode
			// 
			this.picB_VerifyCode.BackColor = System.Drawing.Color.White;
			this.picB_VerifyCode.Location = new System.Drawing.Point(24, 3);
			this.picB_VerifyCode.Name = "picB_VerifyCode";
			this.picB_VerifyCode.Size = new System.Drawing.Size(140, 50);
			this.picB_VerifyCode.TabIndex = 7;
			this.picB_VerifyCode.TabStop = false;
			// 
			// btn_VerifyLogin
			// 
			this.btn_VerifyLogin.Location = new System.Drawing.Point(104, 59);
			this.btn_VerifyLogin.Name = "btn_VerifyLogin";
			this.btn_VerifyLogin.Size = new System.Drawing.Size(60, 23);
			this.btn_VerifyLogin.TabIndex = 8;
			this.btn_VerifyLogin.Text = "验证";
			this.btn_VerifyLogin.UseVisualStyleBackColor = true;
			this.btn_VerifyLogin.Click += new System.EventHandler(this.btn_VerifyLogin_Click);
			// 
			// txb_VerifyCode
			// 
			this.txb_VerifyCode.Location = new System.Drawing.Point(28, 62);
			this.txb_VerifyCode.Name = "txb_VerifyCode";
			this.txb_VerifyCode.Size = new System.Drawing.Size(70, 20);
			this.txb_VerifyCode.TabIndex = 9;
			// 
			// pl_VerifyLogin
			// 
			this.pl_VerifyLogin.Controls.Add(this.picB_VerifyCode);
			this.pl_VerifyLogin.Controls.Add(this.txb_VerifyCode);
			this.pl_VerifyLogin.Controls.Add(this.btn_VerifyLogin);
			this.pl_VerifyLogin.Enabled = false;
			this.pl_VerifyLogin.Location = new System.Drawing.Point(184, 117);
			this.pl_VerifyLogin.Name = "pl_VerifyLogin";
			this.pl_VerifyLogin.Size = new System.Drawing.Size(174, 93);
			this.pl_VerifyLogin.TabIndex = 10;
			// 
			// grpB_LoginNew
			// 
			this.grpB_LoginNew.Controls.Add(this.chb_IsMainUser);
			this.grpB_LoginNew.Controls.Add(this.label2);
			this.grpB_LoginNew.Controls.Add(this.label1);
			this.grpB_LoginNew.Controls.Add(this.txb_Password);
			this.grpB_LoginNew.Controls.Add(this.txb_Account);
			this.grpB_LoginNew.Controls.Add(this.btn_Login);
			this.grpB_LoginNew.Location = new System.Drawing.Point(184, 12);
			this.grpB_LoginNew.Name = "grpB_LoginNew";
			this.grpB_LoginNew.Size = new System.Drawing.Size(175, 99);
			this.grpB_LoginNew.TabIndex = 11;
			this.grpB_LoginNew.TabStop = false;
			this.grpB_LoginNew.Text = "登录新账户";
			// 
			// chb_IsMainUser
			// 
			this.chb_IsMainUser.AutoSize = true;
			this.chb_IsMainUser.Checked = true;
			this.chb_IsMainUser.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_IsMainUser.Location = new System.Drawing.Point(9, 75);
			this.chb_IsMainUser.Name = "chb_IsMainUser";
			this.chb_IsMainUser.Size = new System.Drawing.Size(86, 17);
			this.chb_IsMainUser.TabIndex = 9;
			this.chb_IsMainUser.Text = "作为主账户";
			this.chb_IsMainUser.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "密码:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "账号:";
			// 
			// FrmLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(542, 220);
			this.Controls.Add(this.grpB_LoginNew);
			this.Controls.Add(this.pl_VerifyLogin);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = global::SNSCenter.Properties.Resources.snswg3;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLogin";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登录账户";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FrmLogin_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogin_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picB_VerifyCode)).EndInit();
			this.pl_VerifyLogin.ResumeLayout(false);
			this.pl_VerifyLogin.PerformLayout();
			this.grpB_LoginNew.ResumeLayout(false);
			this.grpB_LoginNew.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
