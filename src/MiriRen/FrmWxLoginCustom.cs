/*
 * Shows a QR code for web login and polls the login endpoint in the background until the scan is
 * confirmed. On load, ListenThread runs off the UI thread: GetUuidImage stores a fresh uuid in
 * WxGlobalDB.uuid and downloads its QR image, then a loop calls GetScanResult, whose URL is built
 * from that shared uuid. Status 201 swaps the QR for the user's avatar; 200 follows the redirect,
 * copies the XML session fields into WxGlobalDB, sets Result and closes the form; other replies
 * refresh the QR after six polls. Control updates go through Invoke because the loop is not on the
 * UI thread.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Data;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using MiriRen;

namespace MiriRen
{
	public partial class FrmWxLoginCustom : Form
	{
		/// <summary>
		/// Becomes true only on the status 200 path, after the session fields are stored.
		/// </summary>
		public bool Result = false;
		bool isListen = false;
		Thread listenThread = null;

		public FrmWxLoginCustom(System.Windows.Forms.Form parentForm)
		{
			InitializeComponent();
			this.parentForm = parentForm;
		}

		private void FrmLoginCustom_Load(object sender, EventArgs e)
		{
			lbTipAffirm.Visible = false;
			Action listen = ListenThread;
			// Runs ListenThread on a thread-pool thread; the callback rethrows any exception
			// through EndInvoke and shows its message on the UI thread only while the form still
			// has a handle.
			listen.BeginInvoke(ar =>
			{
				try
				{
					listen.EndInvoke(ar);
				}
				catch (Exception ex)
				{
					if (!IsDisposed && IsHandleCreated)
					{
						BeginInvoke(new Action(() => MessageBox.Show(this, ex.Message)));
					}
				}
			}, null);
		}

		void Login()
		{
		}

		void Listen()
		{
			if (listenThread == null)
			{
				listenThread = new Thread(ListenThread);
			}

			listenThread.IsBackground = true;
			listenThread.Start();
		}

		int uuidCount = 0;
		public void ListenThread()
		{
			// Invoke is synchronous, so the scaled Bitmap copy exists before the downloaded image
			// is disposed.
			using (Image uuidImg = GetUuidImage())
			{
				this.Invoke(new Action(() =>
				{
					pbQr.BackgroundImage = new Bitmap(uuidImg, pbQr.Width, pbQr.Height);
				}));
			}


			isListen = true;

			int tip = 1 , callbackTime = 0;
			string scanResult = "",userAvatarBase64;
			// Starts at 408 so polls fall into the refresh branch until a reply carries
			// window.code; a reply without it keeps the previous status.
			int ResStatus = 408;
			userAvatarBase64 = "";
			do
			{
				scanResult = GetScanResult(tip);
				if (scanResult.Contains("window.code"))
				{
					// For "window.code=201;window.userAvatar = ...", the second '='-piece is
					// "201;window.userAvatar", whose first three characters give 201.
					string temp = scanResult.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
					ResStatus = Convert.ToInt32(temp.Substring(0, 3));
				}

				if (ResStatus == 201)
				{

					int nameLenth = "window.code=201;window.userAvatar = 'data:img/jpg;base64,".Length;
					// Takes everything after the fixed prefix and drops the last two characters,
					// so the prefix must match the reply exactly.
					userAvatarBase64 = scanResult.Substring(nameLenth, scanResult.Length - nameLenth - 2);

					Image bgImg = WxHelper.GetImageFromBase64(userAvatarBase64);
					this.Invoke(new Action(() =>
					{
						pbQr.BackgroundImage = bgImg;

						lbTipScan.Visible = false;
						lbTipAffirm.Visible = true;
					}));

					// Resetting the counter and tip keeps the QR from being replaced while the
					// user confirms on the phone.
					callbackTime = 0;
					tip = 0;
				}
				else if (ResStatus == 200)
				{
					string window_redirect = scanResult.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
					int nameLenth = "window.redirect_uri=\"".Length;
					// The second ';'-piece is window.redirect_uri="..."; the prefix and closing
					// quote are cut off before the parameters are appended.
					string redirectUrl = window_redirect.Substring(nameLenth, window_redirect.Length - nameLenth - 1) + "&fun=new&version=v2";


					window_redirect = WxHelper.GetHtmlByUrl(redirectUrl, null, null, null);

					// The reply is parsed as XML; each element read below must exist, since
					// Element returns null when it is absent.
					window_redirect = "<?xml version=\"1.0\" encoding=\"utf-8\" ?> " + window_redirect;
					XDocument xd = null;
					using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(window_redirect)))
					{
						xd = XDocument.Load(ms);
					}

					WxGlobalDB.ret = xd.Root.Element("ret").Value;
					WxGlobalDB.message = xd.Root.Element("message").Value;
					WxGlobalDB.skey = xd.Root.Element("skey").Value;
					WxGlobalDB.wxsid = xd.Root.Element("wxsid").Value;
					WxGlobalDB.wxuin = xd.Root.Element("wxuin").Value;
					WxGlobalDB.pass_ticket = xd.Root.Element("pass_ticket").Value;
					WxGlobalDB.isgrayscale = xd.Root.Element("isgrayscale").Value;
					WxGlobalDB.isLogin = true;
					WxGlobalDB.InitDeviceId();
					Result = true;
					this.Invoke(new Action(() => Close()));
					break;
				}
				else
				{
					// After six polls with neither 201 nor 200, a new uuid and QR image are
					// fetched and the scan prompt is shown again.
					if (++callbackTime >= 6)
					{
						callbackTime = 0;

						this.Invoke(new Action(() =>
						{
							Image uuidImg = GetUuidImage();
							pbQr.BackgroundImage = new Bitmap(uuidImg, pbQr.Width, pbQr.Height);

							lbTipAffirm.Visible = false;
							lbTipScan.Visible = true;
						}));

					}
				}
			} while (isListen && ResStatus != 200);
		}

		public string GetScanResult(int tip)
		{
			return WxHelper.GetHtmlByUrl(LoginListenUrl(tip), "login.wx.qq.com", null, null);
		}

		public string LoginListenUrl(int tip)
		{
			var uuid = WxGlobalDB.uuid;
			var r = WxGlobalDB.GetR(10);
			return string.Format("https://login.wx.qq.com/cgi-bin/mmwebwx-bin/login?loginicon=true&uuid={0}&tip={1}&r=-{2}&_=1482842517224", uuid, tip, r);
		}

		public System.Drawing.Image GetUuidImage()
		{
			WxHelper.GetHtmlByUrl("https://wx.qq.com/", "wx.qq.com", "", null);

			string window_QRLogin_Uuid_Res = "";
			// For uuidCount 0 the parameter is "14828" followed by the first eight digits of the
			// current tick count; the counter keeps later requests distinct.
			string url = "https://login.wx.qq.com/jslogin?appid=YOUR_APP_ID&redirect_uri=https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxnewloginpage&fun=new&lang=zh_CN&_=" + (14828 + uuidCount++) + System.DateTime.Now.Ticks.ToString().Substring(0, 8);

			window_QRLogin_Uuid_Res = WxHelper.GetHtmlByUrl(url, "login.wx.qq.com", "https://wx.qq.com/", null);
			string window_QRLogin_Uuid_Code = "";
			string window_QRLogin_Uuid_Value = "";

			// Without code 200 the uuid stays empty, and both WxGlobalDB.uuid and the QR URL use
			// that empty value.
			if (window_QRLogin_Uuid_Res.Contains("window.QRLogin.code = 200"))
			{
				window_QRLogin_Uuid_Code = window_QRLogin_Uuid_Res.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
				int nameLenth = "window.QRLogin.uuid = \"".Length;
				window_QRLogin_Uuid_Value = window_QRLogin_Uuid_Code.Substring(nameLenth, window_QRLogin_Uuid_Code.Length - nameLenth - 1);
			}

			WxGlobalDB.uuid = window_QRLogin_Uuid_Value;

			string imgurl = "https://login.weixin.qq.com/qrcode/" + WxGlobalDB.uuid;
			return WxHelper.GetImageByUrl(imgurl, "login.weixin.qq.com", "https://wx.qq.com/");
		}

		private void FrmLoginCustom_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The loop checks isListen only after each poll, so it exits after the current request
			// returns.
			isListen = false;
			if (listenThread != null && listenThread.ThreadState != System.Threading.ThreadState.Stopped)
			{
				listenThread = null;
			}
			if (this.parentForm != null)
			{
				this.parentForm.Activate();
			}
		}
	}

}
