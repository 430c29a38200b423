/*
 * Runs the main window of a tray application that, after a licensed login, scans the desktop every
 * three seconds for table windows of known poker clients, attaches native processing and two
 * docked panels to each table, and detaches them when the table closes or the user logs out.
 * EnumWindowsProc recognizes tables by executable path, window class and child windows, and
 * records each one in tables, keyed by window handle, and in tablesCheckedListBox. AttachToTable
 * downloads a gzip capture profile, hands it to the native BeginProcessing, and places a
 * TableTopForm above and a TableBottomForm below the table. Table windows report back through
 * registered window messages sent to callbackWindow; CallbackWndProc turns these into panel moves
 * or teardown. Closing the window only hides it to the tray. A real exit comes from the tray Exit
 * item or from the session ending, and it logs out first.
 */
using System;
using DraveZa;
using DraveZa.PokerFeedsServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
namespace DraveZa
{
	public partial class DraveZaForm : Form
	{
        /// <summary>
        /// File name of the profile builder, started from the application's own folder and not from
        /// the parent folder used for the native libraries.
        /// </summary>
        private const String GAMEPROFILEBUILDERFILENAME = "PokerProfileBuilder.exe";

        /// <summary>
        /// Pages opened in the default browser by the menu and license handlers, or loaded into
        /// bottomWebBrowser (RegisteredPage for licensed users, EvaluationPage otherwise).
        /// </summary>
        private const String RenewSubscriptionPage = "http://www.oddsvendor.example/buynow/index.html";
        private const String HelpTopicsPage = "http://www.oddsvendor.example/Manual/gstarted.html";
        private const String RequestAFeaturePage = "http://www.oddsvendor.example/support/submit_product_feature.html";
        private const String FAQPage = "http://www.oddsvendor.example/support/faq.html";
        private const String RegisteredPage = "http://www.oddsvendor.example/feed/registered/DraveZa.html";
        private const String EvaluationPage = "http://www.oddsvendor.example/feed/evaluation/DraveZa.html";

        /// <summary>
        /// fuFlags values for SendMessageTimeoutW. With SMTO_NORMAL the call waits out the full
        /// timeout; with SMTO_ABORTIFHUNG it returns at once when the target thread is judged hung.
        /// The window-text reads in EnumWindowsProc use the latter.
        /// </summary>
        public const int SMTO_NORMAL = 0x0;
        public const int SMTO_ABORTIFHUNG = 0x0002;

        /// <summary>
        /// WM_SOURCEPOSCHANGED and WM_DESTROYSOURCE are never sent as message ids themselves.
        /// CallbackWndProc compares them against the wParam of the registered
        /// WM_DASHBOARDNOTIFICATION message.
        /// </summary>
        public const int WM_GETTEXTLENGTH = 0x000E;
        public const int WM_GETTEXT = 0x000D;
        public const int WM_COPYDATA = 0x004A;
        public const int WM_QUERYENDSESSION = 0x0011;
        public const int WM_USER = 0x0400;
        public const int WM_SOURCEPOSCHANGED = (WM_USER + 1);
        public const int WM_DESTROYSOURCE = (WM_USER + 2);

        /// <summary>
        /// GW_HWNDPREV makes GetWindow return the window just above a given one in z-order. It
        /// becomes the insert-after handle that puts the panels directly above the table.
        /// </summary>
        public const int GW_HWNDPREV = 3;

        /// <summary>
        /// Special insert-after handles for SetWindowPos. A zero returned by GetWindow, for a table
        /// already at the top of the z-order, acts as HWND_TOP when passed on.
        /// </summary>
        public const int HWND_BOTTOM = 1;
        public const int HWND_NOTOPMOST = -2;
        public const int HWND_TOP = 0;        
        public const int HWND_TOPMOST = -1;

        /// <summary>
        /// Bits OR-ed into the uFlags of SetWindowPos. The code here uses NOSIZE | NOMOVE |
        /// NOACTIVATE (1 | 2 | 0x10 = 0x13), which changes only the z-order and does not take
        /// focus.
        /// </summary>
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_NOREDRAW = 0x0008;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_FRAMECHANGED = 0x0020;
        public const int SWP_SHOWWINDOW = 0x0040;
        public const int SWP_HIDEWINDOW = 0x0080;
        public const int SWP_NOCOPYBITS = 0x0100;
        public const int SWP_NOOWNERZORDER = 0x0200;
        public const int SWP_NOSENDCHANGING = 0x0400;

        /// <summary>
        /// Timeout in milliseconds for every SendMessageTimeoutW call, so one unresponsive window
        /// holds up a scan for at most five seconds per message.
        /// </summary>
        public const int TIMEOUT = 5000;

        /// <summary>
        /// Screen coordinates filled by GetWindowRect. Width is right minus left, so left 100 and
        /// right 900 give 800.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct RECT
        {
            [MarshalAs(UnmanagedType.I4)]
            public int left;
            [MarshalAs(UnmanagedType.I4)]
            public int top;
            [MarshalAs(UnmanagedType.I4)]
            public int right;
            [MarshalAs(UnmanagedType.I4)]
            public int bottom;
        }

        /// <summary>
        /// Extended version record for GetVersionExW. Setting dwOSVersionInfoSize to the size of
        /// this full layout makes the call fill the service pack fields as well. szCSDVersion holds
        /// 128 UTF-16 units.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OSVERSIONINFOW
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public short[] szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// Win32 WM_COPYDATA payload: cbData is the byte count of the block at lpData, which
        /// CallbackWndProc reads as UTF-16 text.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            [MarshalAs(UnmanagedType.SysUInt)]
            public UIntPtr dwData;
            public IntPtr cbData;
            [MarshalAs(UnmanagedType.SysInt)]
            public IntPtr lpData;
        }

        /// <summary>
        /// Called in DraveZaForm_Load with full paths before any DllImport call into the helper
        /// libraries. The Windows loader matches later bare-name imports against modules already
        /// loaded under that name.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "LoadLibraryW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr LoadLibrary(String lpFileName);

        /// <summary>
        /// Called once from DraveZaForm_Load, after the library has been loaded by full path and
        /// before any automatic login.
        /// </summary>
        [DllImport("PokerProSettings.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitializeHook();

        /// <summary>
        /// Every process gets the same id for the same string, which is how this process and the
        /// table windows agree on the custom message ids.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "RegisterWindowMessageW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr RegisterWindowMessage(String lpString);

        /// <summary>
        /// The returned value is kept in Table.Cookie and handed back to StopProcessing when the
        /// table is detached.
        /// </summary>
        [DllImport("EventHandler.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BeginProcessing(String repositoryFilePath, IntPtr hWnd, IntPtr lParam, IntPtr captureInterval, OutputCallback outputCallback);

        [DllImport("EventHandler.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StopProcessing(IntPtr cookie);

        /// <summary>
        /// AttachToTable treats a zero result as no overlay and otherwise wraps the returned device
        /// context in a Graphics.
        /// </summary>
        [DllImport("EventHandler.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateOverlay(IntPtr hWnd);

        [DllImport("EventHandler.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DestroyOverlay(IntPtr hDC);

        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        [PermissionSet(SecurityAction.Assert, Name = "FullTrust")]
        public static extern Int32 GetVersionExW(ref OSVERSIONINFOW lpVersionInfo);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr SendMessageTimeoutW(IntPtr hWnd, IntPtr Message, IntPtr wParam, IntPtr lParam, UIntPtr fuFlags, UIntPtr uTimeout, ref IntPtr lpdwResult);

        /// <summary>
        /// Second binding of SendMessageTimeoutW whose lParam is a StringBuilder, so that
        /// WM_GETTEXT can copy a window's text into the buffer. wParam must carry the buffer
        /// capacity in characters.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "SendMessageTimeoutW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr GetWindowText(IntPtr hWnd, IntPtr Message, IntPtr wParam, StringBuilder lParam, UIntPtr fuFlags, UIntPtr uTimeout, ref IntPtr lpdwResult);

        /// <summary>
        /// Callbacks return nonzero to continue enumeration and zero to stop it. The child
        /// callbacks below return zero to report a match.
        /// </summary>
        public delegate IntPtr EnumWindowsCallback(IntPtr hwnd, IntPtr lParam);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr EnumWindows(EnumWindowsCallback lpEnumFunc, IntPtr lParam);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr EnumChildWindows(IntPtr hWndParent, EnumWindowsCallback lpEnumFunc, IntPtr lParam);

        [DllImport("USER32.DLL", EntryPoint = "GetClassNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr GetClassName(IntPtr hWnd, StringBuilder lpClassName, IntPtr nMaxCount);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr IsWindowVisible(IntPtr hWnd);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, ref IntPtr lpdwProcessId);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr GetWindow(IntPtr hWnd, UIntPtr wCmd);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, IntPtr X, IntPtr Y, IntPtr cx, IntPtr cy, UIntPtr uFlags);

        [DllImport("USER32.DLL", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr GetWindowRect(IntPtr hWnd, ref RECT rect);

        /// <summary>
        /// Module handles returned by LoadLibrary in DraveZaForm_Load; zero before then or if a
        /// load fails.
        /// </summary>
        IntPtr hPokerProSettings = IntPtr.Zero;
        IntPtr hEventHandler = IntPtr.Zero;
        IntPtr hPokerStatistics = IntPtr.Zero;

        /// <summary>
        /// Ids returned by RegisterWindowMessage in DraveZaForm_Load; all are zero until that runs.
        /// </summary>
        IntPtr WM_PPLGETAPPLICATIONPATH = IntPtr.Zero;
        IntPtr WM_DASHBOARDNOTIFICATION = IntPtr.Zero;
        IntPtr WM_REGISTERDASHBOARD = IntPtr.Zero;

        /// <summary>
        /// processesList maps process id to executable path for the current scan only, because
        /// tableScanTimer_Tick clears it on every tick. tables maps a table window handle, stored
        /// as long, to its Table, and EnumWindowsProc skips any handle already in it.
        /// </summary>
        Dictionary<int, String> processesList = new Dictionary<int, String>();
        Dictionary<long, Table> tables = new Dictionary<long, Table>();
        /// <summary>
        /// Example: in "X Poker: Nickname: Ann Lobby", group 1 is "Ann". Text with no whitespace
        /// after the nickname makes the first branch fail, and the bare .* branch still matches.
        /// Success is then true with an empty group 1, and the player name stays empty, so later
        /// scans try again.
        /// </summary>
        private Regex iPokerNicknameTemplate = new Regex(@".*?Poker\:\s+.*?\:\s+(.+?)\s+|.*", RegexOptions.Compiled);

        /// <summary>
        /// PokerProConfig instance.
        /// </summary>
        private DraveZaConfig draveZaConfig = Config.Instance.DraveZaConfig;

        /// <summary>
        /// Flag indicating whether this PokerPro has user logged.
        /// </summary>
        private bool login = false;

        /// <summary>
        /// Flag indicating whether this PokerPro should exit.
        /// </summary>
        private bool exit = false;

        /// <summary>
        /// ActivityRequest XmlSerializer.
        /// </summary>
        private XmlSerializer activityRequestXmlSerializer;

        /// <summary>
        /// PokerActivity XmlSerializer.
        /// </summary>
        private XmlSerializer pokerActivityXmlSerializer;


        /// <summary>
        /// CallbackWindowForm instance.
        /// </summary>
        private CallbackWindowForm callbackWindow;

        /// <summary>
        /// Path of the process under inspection in EnumWindowsProc. It is set there from the
        /// process module, or by CallbackWndProc when a WM_COPYDATA reply arrives while the
        /// WM_PPLGETAPPLICATIONPATH send is still waiting.
        /// </summary>
        private String applicationPath;

        /// <summary>
        /// Gets ActivityRequest Xml Serializer.
        /// </summary>
        public XmlSerializer ActivityRequestXmlSerializer
        {
            get
            {
                return activityRequestXmlSerializer;
            }
        }

        /// <summary>
        /// Gets PokerActivity Xml Serializer.
        /// </summary>
        public XmlSerializer PokerActivityXmlSerializer
        {
            get
            {
                return pokerActivityXmlSerializer;
            }
        }


		/// <summary>
		/// Builds both serializers once and creates callbackWindow before InitializeComponent, so
		/// the handle given to table windows belongs to that helper and not to this form.
		/// </summary>
		public DraveZaForm()
		{
            activityRequestXmlSerializer = new XmlSerializer(typeof(ActivityRequest));

            // The overrides give PokerTable, PokerTournament and PokerPlayer the XML type names
            // and namespace used when PokerActivity data is serialized, instead of the defaults
            // taken from the class names.
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            XmlAttributes table = new XmlAttributes();
            table.XmlType = new XmlTypeAttribute() { TypeName = "PokerTable", Namespace = "http://www.feedhost.example/PokerFeedsServices/" };
            XmlAttributes tournament = new XmlAttributes();
            tournament.XmlType = new XmlTypeAttribute() { TypeName = "PokerTournament", Namespace = "http://www.feedhost.example/PokerFeedsServices/" };
            XmlAttributes player = new XmlAttributes();
            player.XmlType = new XmlTypeAttribute() { TypeName = "PokerPlayer", Namespace = "http://www.feedhost.example/PokerFeedsServices/" };
            overrides.Add(typeof(PokerTable), table);
            overrides.Add(typeof(PokerTournament), tournament);
            overrides.Add(typeof(PokerPlayer), player);
            pokerActivityXmlSerializer = new XmlSerializer(typeof(PokerActivity), overrides);

            // Create callback window
            callbackWindow = new CallbackWindowForm(this);
            // Creates the helper's control; its Handle is the value passed to table windows in
            // WM_REGISTERDASHBOARD and WM_PPLGETAPPLICATIONPATH.
            callbackWindow.CreateControl();

            InitializeComponent();
		}


        /// <summary>
        /// Fills the login panel from saved settings, registers the custom messages, loads the
        /// native libraries, installs the hook and, if asked to, logs in at once. The order
        /// matters: the message ids and hook must exist before a login starts the scan timer.
        /// </summary>
        private void DraveZaForm_Load(object sender, EventArgs e)
        {
            // Set the form and taskbar icon.

            Icon = DraveZa.Properties.Resources.DraveZa;
            notifyIcon.Icon = DraveZa.Properties.Resources.DraveZa;

            // Setup the UI components.

            if (Config.Instance.SavePassword) {
                // Stored credentials fill the boxes only when SavePassword is set. The auto-login
                // box is enabled under the same condition, the same rule
                // savePasswordCheckBox_CheckedChanged applies later.
                userIdTextBox.Text = Config.Instance.UserId;
                passwordTextBox.Text = Config.Instance.Password;
            }
            loginAutomaticallyCheckBox.Checked = Config.Instance.AutoLogin;
            loginAutomaticallyCheckBox.Enabled = Config.Instance.SavePassword;
            savePasswordCheckBox.Checked = Config.Instance.SavePassword;
            getTrialLicenseButton.Visible = Config.Instance.EvaluationVersion;

            // loginPanel and contentPanel fill the same mainPanel area, so exactly one of them is
            // shown; contentPanel appears only after a successful login.
            contentPanel.Visible = false;
            loginPanel.Visible = true;

            // The Info tab is preselected, so the first view after login holds the usage text.
            tabControl.SelectedTab = infoTabPage;

            // Resolve the dashboard messages.

            WM_PPLGETAPPLICATIONPATH = RegisterWindowMessage("WM_PPLGETAPPLICATIONPATH");
            // These ids must be set before a table can be attached, because AttachToTable,
            // DetachFromTable and CallbackWndProc all use them.
            WM_REGISTERDASHBOARD = RegisterWindowMessage("WM_REGISTERDASHBOARD");
            WM_DASHBOARDNOTIFICATION = RegisterWindowMessage("WM_DASHBOARDNOTIFICATION");

            // Each library is loaded from the parent of the executable's folder; for an executable
            // at A\B\app.exe that is folder A.
            hPokerProSettings = LoadLibrary(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), "PokerProSettings.dll"));
            hEventHandler = LoadLibrary(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), "EventHandler.dll"));
            hPokerStatistics = LoadLibrary(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), "PokerStatistics.dll"));

            InitializeHook();

            // Automatic login reuses the button handler, so validation, the error icons and the
            // failure dialogs behave exactly as for a manual click.
            if (loginAutomaticallyCheckBox.Checked) {
                loginButton_Click(loginButton, e);
            }

            // The embedded page matches the license state. A successful login switches it to
            // RegisteredPage.
            if (Config.Instance.EvaluationVersion) {
                bottomWebBrowser.Url = new Uri(EvaluationPage);
            }
            else {
                bottomWebBrowser.Url = new Uri(RegisteredPage);
            }

            // Static event. When the session ends it sets exit before closing, so
            // DraveZaForm_FormClosing lets the close through.
            Microsoft.Win32.SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
        }

        /// <summary>
        /// exit is set first, because a Close without it would be cancelled and the window hidden.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            exit = true;
            Close();
        }

        /// <summary>
        /// Shows or clears an error icon only; e.Cancel is never set, so focus may leave an empty
        /// box. The user id is trimmed, so a value of only spaces gets the icon.
        /// </summary>
        private void userIdTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (userIdTextBox.Text.Trim().Length == 0)
            {
                errorProvider.SetError(userIdTextBox, DraveZa.Properties.Resources.message_enter_valid_userid);
            }
            else
            {
                errorProvider.SetError(userIdTextBox, String.Empty);
            }
        }

        /// <summary>
        /// The password is not trimmed, so a password of spaces counts as entered.
        /// </summary>
        private void passwordTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (passwordTextBox.Text.Length == 0)
            {
                errorProvider.SetError(passwordTextBox, DraveZa.Properties.Resources.message_enter_valid_password);
            }
            else
            {
                errorProvider.SetError(passwordTextBox, String.Empty);
            }
        }

        /// <summary>
        /// Log Out is enabled each time the menu opens, following the current login flag.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            logoutToolStripMenuItem.Enabled = login;
        }

        /// <summary>
        /// Unchecking clears stored credentials and auto-login at once. Checking only re-enables
        /// the auto-login box; SavePassword itself is stored on the next successful login.
        /// </summary>
        private void savePasswordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            loginAutomaticallyCheckBox.Enabled = savePasswordCheckBox.Checked;
            if (! savePasswordCheckBox.Checked)
            {
                Config.Instance.SavePassword = savePasswordCheckBox.Checked;
                loginAutomaticallyCheckBox.Checked = false;
                Config.Instance.AutoLogin = false;
                Config.Instance.UserId = String.Empty;
                Config.Instance.Password = String.Empty;
            }
        }

        /// <summary>
        /// Asks for an e-mail address, sends a GET registration request carrying it with system
        /// details, and reports success or failure from the XML reply. Nothing happens if the
        /// dialog is cancelled.
        /// </summary>
        private void getTrialLicenseButton_Click(object sender, EventArgs e)
        {
            GetTrialLicenseForm getTrialLicenseForm = new GetTrialLicenseForm();
            getTrialLicenseForm.Email = Config.Instance.Email;
            if (getTrialLicenseForm.ShowDialog(this) == DialogResult.OK)
            {
                // Example query before escaping: EMAIL=a b@x&USER=u&PRODUCT=3&VERSION=1, then OS
                // fields, MAC fields and TRIAL=1. USER is left out when no user name is stored.
                String parameters = "EMAIL=" + getTrialLicenseForm.Email;
                if (!String.IsNullOrEmpty(Config.Instance.UserName))
                {
                    parameters += "&USER=" + Config.Instance.UserName;
                }
                parameters += "&PRODUCT=3&VERSION=1";
                OSVERSIONINFOW osVersionInfo = new OSVERSIONINFOW();
                // Everything is zeroed and the size field set before the call, as GetVersionExW
                // requires of its in/out record.
                osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOW));
                osVersionInfo.dwMajorVersion = 0;
                osVersionInfo.dwMinorVersion = 0;
                osVersionInfo.dwBuildNumber = 0;
                osVersionInfo.dwPlatformId = 0;
                osVersionInfo.szCSDVersion = new short[128];
                osVersionInfo.wServicePackMajor = 0;
                osVersionInfo.wServicePackMinor = 0;
                osVersionInfo.wSuiteMask = 0;
                osVersionInfo.wProductType = 0;
                osVersionInfo.wReserved = 0;
                // A zero result means failure, and the OS fields are then left out of the query.
                if (GetVersionExW(ref osVersionInfo) != 0)
                {
                    parameters += new StringBuilder().AppendFormat("&OSMAJVER={0}&OSMINVER={1}&SPMAJVER={2}&SPMINVER={3}", osVersionInfo.dwMajorVersion, osVersionInfo.dwMinorVersion, osVersionInfo.wServicePackMajor, osVersionInfo.wServicePackMinor).ToString();
                }
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                // One MAC parameter per address, numbered from zero: MAC0=…&MAC1=…, each address
                // written as a decimal long.
                long[] physicalAddresses = Config.GetPhysicalAddresses();
                for (int index = 0; index < physicalAddresses.Length; index++)
                {
                    parameters += new StringBuilder().AppendFormat("&MAC{0}={1}", index, physicalAddresses[index]).ToString();
                }
                parameters += "&TRIAL=1";
                // Each listed character becomes % plus its two-digit hex code; the space in "a
                // b@x" becomes "%20", giving "a%20b@x". Characters not listed, such as '&' and
                // '%', pass through unchanged.
                char[] badUrlChars = new char[] { ' ', '<', '>', '"', '#', '{', '}', '|', '\\', '^', '~', '[', ']', '\'' };
                for (int index = 0; index < badUrlChars.Length; index++)
                {
                    parameters = parameters.Replace(badUrlChars[index].ToString(), "%" + ((int)badUrlChars[index]).ToString("X2"));
                }
                string requestString = Config.Instance.DraveZaConfig.RegistrationURL + parameters;
                // The query is appended directly to RegistrationURL, so that URL must already end
                // where the parameters begin.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestString);
                request.Method = "GET";
                request.ContentType = "text/xml";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Win32)";
                // Network or HTTP errors thrown by GetResponse are not caught here.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream stream = response.GetResponseStream();
                RegistrationSoftwareResponse registrationSoftwareResponse = null;
                // Any deserialization error leaves the response null, and the failure dialog
                // follows. Settings are saved only after a reply deserializes.
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(RegistrationSoftwareResponse));
                    registrationSoftwareResponse = (RegistrationSoftwareResponse)xmlSerializer.Deserialize(new StreamReader(stream));
                    Config.Instance.Save();
                }
                catch (Exception)
                {
                }
                // Only an explicit Succeeded result counts as success; other results and
                // unreadable replies show the failure message.
                if (registrationSoftwareResponse != null && registrationSoftwareResponse.RegistrationResult == RegistrationResult.Succeeded)
                {
                    MessageBox.Show(this, DraveZa.Properties.Resources.message_trial_license_request_succeeded, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, DraveZa.Properties.Resources.message_trial_license_request_failed, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Shows the validation icons, and if both boxes hold text, tries Config.Instance.Login. On
        /// Ok it stores the settings, switches to the content panel and starts scanning. On Expired
        /// it opens the renewal page; any other result shows a failure message.
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            // The handlers are called directly with throwaway event args, only to refresh the
            // error icons before the emptiness test below.
            userIdTextBox_Validating(sender, new CancelEventArgs());
            passwordTextBox_Validating(sender, new CancelEventArgs());

            if (userIdTextBox.Text != String.Empty && passwordTextBox.Text != String.Empty)
            {
                LoginResult loginStatus = Config.Instance.Login(userIdTextBox.Text, passwordTextBox.Text);
                if (loginStatus == LoginResult.Ok)
                {
                    Config.Instance.UserId = userIdTextBox.Text;
                    Config.Instance.Password = passwordTextBox.Text;
                    Config.Instance.AutoLogin = loginAutomaticallyCheckBox.Checked;
                    Config.Instance.SavePassword = savePasswordCheckBox.Checked;
                    // A successful login clears evaluation mode, hides the trial button and
                    // switches the embedded page.
                    Config.Instance.EvaluationVersion = false;
                    getTrialLicenseButton.Visible = false;
                    bottomWebBrowser.Url = new Uri(RegisteredPage);

                    login = true;
                    loginPanel.Visible = false;
                    contentPanel.Visible = true;
                    logoutToolStripMenuItem.Enabled = true;
                    // Starting the scan timer here is what begins table discovery; each tick
                    // enumerates windows only while login is true.
                    tableScanTimer.Enabled = true;

                    Config.Instance.Save();
                }
                else if (loginStatus == LoginResult.Expired)
                {
                    // The renewal page opens through the shell in the default browser after the
                    // dialog is dismissed.
                    MessageBox.Show(this, DraveZa.Properties.Resources.message_license_expired, DraveZa.Properties.Resources.caption_login_status, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.FileName = RenewSubscriptionPage;
                    proc.WindowStyle = ProcessWindowStyle.Maximized;
                    proc.UseShellExecute = true;
                    Process.Start(proc);
                }
                else
                {
                    // The failure message is a format string whose placeholder receives the
                    // entered user id.
                    MessageBox.Show(this, new StringBuilder().AppendFormat(DraveZa.Properties.Resources.message_login_failed, userIdTextBox.Text).ToString(), DraveZa.Properties.Resources.caption_login_status, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Detaches every table and returns the UI to the login panel. Config.Instance.Logout is
        /// not called here; logoutToolStripMenuItem_Click calls it right after this method.
        /// </summary>
        public void Logout()
        {
            // The scan timer stops first, so no tick can add tables while teardown runs. The list
            // is emptied with tables, so the scans after the next login list each table once.
            tableScanTimer.Enabled = false;

            login = false;
            // DetachFromTable sends a message with a timeout to each live table window, then
            // closes the table's panels and unchecks its list item.
            foreach (Table table in tables.Values) {
                DetachFromTable(table);
            }
            tables.Clear();
            tablesCheckedListBox.Items.Clear();

            loginPanel.Visible = true;
            contentPanel.Visible = false;
            logoutToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// UseShellExecute lets the shell open the page address in the default browser, which a
        /// direct process start could not do.
        /// </summary>
        public void ShowHelp()
        {
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = HelpTopicsPage;
            proc.WindowStyle = ProcessWindowStyle.Maximized;
            proc.UseShellExecute = true;
            Process.Start(proc);
        }

        private void helpTopicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void requestAFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = RequestAFeaturePage;
            proc.WindowStyle = ProcessWindowStyle.Maximized;
            proc.UseShellExecute = true;
            Process.Start(proc);
        }

        private void fAQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = FAQPage;
            proc.WindowStyle = ProcessWindowStyle.Maximized;
            proc.UseShellExecute = true;
            Process.Start(proc);
        }

        private void aboutDraveZaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDraveZaForm aboutPokerForm = new AboutDraveZaForm();
            aboutPokerForm.ShowDialog(this);
        }

        /// <summary>
        /// Settings are saved whatever the dialog result.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PreferencesForm preferencesForm = new PreferencesForm();
            preferencesForm.ShowDialog(this);
            Config.Instance.Save();
        }

        /// <summary>
        /// Local teardown runs before the Config logout, so panels and native processing stop
        /// first.
        /// </summary>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logout();
            Config.Instance.Logout();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The tray Exit item sets exit so the close goes through rather than hiding to the tray.
        /// </summary>
        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exit = true;
            Close();
        }

        /// <summary>
        /// Without exit, the close is cancelled and the window is minimized and taken off the
        /// taskbar, leaving only the tray icon. With exit set, the close proceeds, logging out
        /// first if a user is logged in.
        /// </summary>
        private void DraveZaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (exit) {
                if (login) {
                    logoutToolStripMenuItem_Click(logoutToolStripMenuItem, e);
                }
            }
            else {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Left click restores a minimized window and brings it forward. Right clicks open the tray
        /// context menu set in the designer.
        /// </summary>
        void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                }

                Activate();
            }
        }

        /// <summary>
        /// Runs on the designer's default 100 ms interval. While minimized, it restores the window
        /// when some other holder already has the named mutex in this session.
        /// </summary>
        private void restoreTimer_Tick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Boolean createdNew;
                // createdNew is false only when the mutex already exists, which means another
                // handle is open to it. This instance closes its own handle at the end of every
                // tick, so it never keeps the mutex between ticks.
                Mutex mutex = new Mutex(false, "Local\\DraveZaRestoreLocalMutex", out createdNew);
                if (!createdNew)
                {
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                    Activate();
                }
                mutex.Close();
            }
        }

        /// <summary>
        /// Handles messages addressed to callbackWindow: session end, WM_COPYDATA path replies, and
        /// dashboard notifications whose wParam selects move or destroy.
        /// </summary>
        public void CallbackWndProc(ref Message m)
        {
            // Only marks exit; the actual close comes through the main window's own session-end
            // handling.
            if (m.Msg == WM_QUERYENDSESSION)
            {
                exit = true;
                return;
            }
            else if (m.Msg == WM_COPYDATA)
            {
                try
                {
                    // The copied block is UTF-16, so cbData 40 bytes becomes 20 characters. A
                    // malformed block is ignored, and applicationPath then keeps whatever value it
                    // had.
                    COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
                    applicationPath = Marshal.PtrToStringUni(cds.lpData, cds.cbData.ToInt32() / sizeof(char));
                }
                catch (Exception)
                {
                }
            }
            else if (m.Msg == WM_DASHBOARDNOTIFICATION.ToInt32())
            {
                // Move notification: lParam is looked up as a table window handle, and unknown
                // values are ignored.
                if (m.WParam.ToInt32() == WM_SOURCEPOSCHANGED)
                {
                    Table table = null;
                    if (tables.TryGetValue(m.LParam.ToInt64(), out table))
                    {
                        if (table.TopForm != null && table.BottomForm != null)
                        {
                            RECT rect = new RECT();
                            if (GetWindowRect(table.Hwnd, ref rect) != IntPtr.Zero)
                            {
                                // Reading the window above the table before any move lets both
                                // panels be placed just above the table in z-order.
                                IntPtr hWndAboveTable = GetWindow(table.Hwnd, (UIntPtr)GW_HWNDPREV);

                                if (table.TopForm != null)
                                {
                                    if (table.TopForm.Width != (rect.right - rect.left))
                                    {
                                        table.TopForm.Width = rect.right - rect.left;
                                    }
                                    // The top panel sits flush above the table. With the table top
                                    // at 200 and a panel height of 40, it goes to Y 160. Each
                                    // property is written only when it differs, which avoids
                                    // needless moves.
                                    if (table.TopForm.Location.X != rect.left || table.TopForm.Location.Y != rect.top - table.TopForm.Height)
                                    {
                                        table.TopForm.Location = new Point(rect.left, rect.top - table.TopForm.Height);
                                    }
                                    SetWindowPos(table.TopForm.Handle, hWndAboveTable, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (UIntPtr)(SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE));
                                }
                                if (table.BottomForm != null)
                                {
                                    if (table.BottomForm.Width != (rect.right - rect.left))
                                    {
                                        table.BottomForm.Width = rect.right - rect.left;
                                    }
                                    // The bottom panel starts at the table's bottom edge, with the
                                    // same left edge and width.
                                    if (table.BottomForm.Location.X != rect.left || table.BottomForm.Location.Y != rect.bottom)
                                    {
                                        table.BottomForm.Location = new Point(rect.left, rect.bottom);
                                    }
                                    SetWindowPos(table.BottomForm.Handle, hWndAboveTable, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (UIntPtr)(SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE));
                                }
                            }
                        }
                    }
                }
                else if (m.WParam.ToInt32() == WM_DESTROYSOURCE)
                {
                    Table table = null;
                    // Destroy notification: the entry is removed before teardown so no later scan
                    // or move finds the dead window.
                    if (tables.TryGetValue(m.LParam.ToInt64(), out table))
                    {
                        tables.Remove(m.LParam.ToInt64());
                        // A zero Hwnd makes DetachFromTable skip its message to the destroyed
                        // window. It also signals EnumWindowsProc when this runs during an attach.
                        table.Hwnd = IntPtr.Zero;
                        DetachFromTable(table);
                        tablesCheckedListBox.Items.Remove(table);
                    }
                }
            }
        }

        #region WndProc

        /// <summary>
        /// The form's own WM_QUERYENDSESSION also sets exit, then hands the message to
        /// base.WndProc, so the standard session-end handling runs and DraveZaForm_FormClosing lets
        /// the close through.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                exit = true;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Undoes AttachToTable. It unregisters from the window when it still exists, stops native
        /// processing, releases the overlay, closes both panels and unchecks the list item. Each
        /// panel and overlay step checks for null first, so a second call skips them.
        /// </summary>
        public void DetachFromTable(Table table)
        {
            IntPtr refMsgResult = new IntPtr();

            // The same registered message as in AttachToTable, this time with a zero lParam.
            if (table.Hwnd != IntPtr.Zero)
            {
                SendMessageTimeoutW(table.Hwnd, WM_REGISTERDASHBOARD, callbackWindow.Handle, IntPtr.Zero, (UIntPtr)SMTO_NORMAL, (UIntPtr)TIMEOUT, ref refMsgResult);
            }	

            // Called even when the table window is gone, with the cookie saved by BeginProcessing.
            StopProcessing(table.Cookie);

            if (table.Overlay != null)
            {
                // The DC handed to DestroyOverlay comes from the overlay Graphics, which releases
                // it when disposed. Overlay is then cleared so a second detach skips this step.
                DestroyOverlay(table.Overlay.GetHdc());
                table.Overlay.Dispose();
                table.Overlay = null;
            }

            // PokerFeedsService is cleared before Close, so the bottom panel gives up its service
            // clone before it closes.
            if (table.BottomForm != null)
            {
                table.BottomForm.PokerFeedsService = null;
                table.BottomForm.Close();
                table.BottomForm = null;
            }

            if (table.TopForm != null)
            {
                table.TopForm.Close();
                table.TopForm = null;
            }

            // Unchecking raises ItemCheck. By this point TopForm is already null, so
            // tablesCheckedListBox_ItemCheck does not detach a second time. A table already
            // taken out of the list has no item to uncheck.
            int index = tablesCheckedListBox.Items.IndexOf(table);
            if (index != -1)
            {
                tablesCheckedListBox.SetItemChecked(index, false);
            }
        }

        /// <summary>
        /// The client checks below share one pattern: a case-insensitive substring test on the full
        /// executable path plus an exact, case-insensitive class name match.
        /// </summary>
        private Boolean IsPokerStarsTable(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("PokerStars.exe".ToUpper()) != -1) && (className.ToUpper() == "PokerStarsTableFrameClass".ToUpper()))
            {
                return true;
            }
            return false;
        }

        private Boolean IsFullTiltTable(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("FullTiltPoker.exe".ToUpper()) != -1) && (className.ToUpper() == "FTC_TableViewFull".ToUpper()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The path substring includes the folder name before casino.exe, so two clients sharing
        /// that executable name and the PTIODEVICE class are told apart by folder. A child window
        /// of an exact size then confirms a table rather than a lobby.
        /// </summary>
        private Boolean IsNoblePokerTable(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("Noble Poker\\casino.exe".ToUpper()) != -1) && (className.ToUpper() == "PTIODEVICE".ToUpper()))
            {
                // A four-byte unmanaged flag, set to 0, which the child callback sets to 1 on a
                // match. It is read before being freed.
                IntPtr foundFlag = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(Int32)));
                Marshal.WriteInt32(foundFlag, 0);
                EnumChildWindows(hWnd, NoblePokerEnumChildProc, foundFlag);
                Boolean isNoblePokerTable = (Marshal.ReadInt32(foundFlag) != 0);
                Marshal.FreeCoTaskMem(foundFlag);
                if (isNoblePokerTable)
                {
                    return true;
                }
            }
            return false;
        }

        private Boolean IsTitanPokerTable(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("Titan Poker\\casino.exe".ToUpper()) != -1) && (className.ToUpper() == "PTIODEVICE".ToUpper()))
            {
                IntPtr foundFlag = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(Int32)));
                Marshal.WriteInt32(foundFlag, 0);
                EnumChildWindows(hWnd, TitanPokerEnumChildProc, foundFlag);
                Boolean isTitanPokerTable = (Marshal.ReadInt32(foundFlag) != 0);
                Marshal.FreeCoTaskMem(foundFlag);
                if (isTitanPokerTable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A table here requires EnumChildWindows to return zero. PartyPokerEnumChildProc brings
        /// this about by returning zero when it finds a Static child whose text contains "Total
        /// Pot:".
        /// </summary>
        private Boolean IsPartyPokerTable(IntPtr hWnd, String application, String className, String text)
        {
            IntPtr refMsgResult = new IntPtr();
            if ((application.ToUpper().IndexOf("PartyGaming.exe".ToUpper()) != -1) && (className.ToUpper() == "#32770".ToUpper()) && (EnumChildWindows(hWnd, PartyPokerEnumChildProc, refMsgResult) == IntPtr.Zero))
            {
                return true;
            }
            return false;           
        }

        /// <summary>
        /// Attaches processing and panels to a table whose window rectangle can be read; otherwise
        /// it returns false and changes nothing. It registers with the window, downloads and
        /// unpacks the capture profile, reads parser settings, creates the overlay and panels,
        /// starts BeginProcessing, and deletes the temporary file.
        /// </summary>
        private Boolean AttachToTable(Table table)
        {
            RECT rect = new RECT();
            if (GetWindowRect(table.Hwnd, ref rect) != IntPtr.Zero)
            {
                IntPtr refMsgResult = new IntPtr();
                // Hands callbackWindow.Handle to the table window. Later notifications for this
                // table are handled by CallbackWndProc, keyed by the table handle.
                SendMessageTimeoutW(table.Hwnd, WM_REGISTERDASHBOARD, callbackWindow.Handle, new IntPtr(65536 + 1), (UIntPtr)SMTO_NORMAL, (UIntPtr)TIMEOUT, ref refMsgResult);

                // The profile arrives as gzip data from the service for this table's
                // PokerClientId.
                Byte[] bytes = Config.Instance.PokerFeedsService.GetCaptureProfile(table.PokerClientId);
                Int32 decompressedBytes;
                // By the gzip format, the last four bytes hold the uncompressed size as a
                // little-endian integer, which BinaryReader reads directly. Fewer than four bytes
                // make the start offset negative, and the MemoryStream constructor throws.
                using (MemoryStream ms = new MemoryStream(bytes, bytes.Length - 4, 4))
                {
                    decompressedBytes = new BinaryReader(ms).ReadInt32();
                }
                Byte[] unzippedBytes = new Byte[decompressedBytes];
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    using (GZipStream gzipFile = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        Int32 offset = 0;
                        Int32 read;
                        // Reads repeatedly because Read may return fewer bytes than asked for. For
                        // a size of 10000 with reads of 4096, 4096 and 1808, the loop stops when
                        // offset reaches 10000. A stream that ends early leaves the rest of the
                        // buffer zero.
                        while (offset < decompressedBytes && (read = gzipFile.Read(unzippedBytes, offset, decompressedBytes - offset)) > 0)
                        {
                            offset += read;
                        }
                    }
                }
                // GetTempFileName creates an empty file, and FileMode.Create overwrites it with
                // the unpacked profile.
                String filePath = Path.GetTempFileName();
                using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    file.Write(unzippedBytes, 0, unzippedBytes.Length);
                }

                // The same file is deserialized here into the table's profiles and, by path,
                // passed to BeginProcessing below.
                using (FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    XmlSerializer cpserializer = new XmlSerializer(typeof(ProfilesRepository));
                    table.CaptureProfiles = ((ProfilesRepository)cpserializer.Deserialize(f)).Profiles;
                }
                table.ReadParserSettings(Config.Instance.PokerFeedsService.GetHandHistoryParserSettings(table.PokerClientId));

                // A zero handle leaves Overlay null, and DetachFromTable then skips the overlay
                // step.
                IntPtr hDC = CreateOverlay(table.Hwnd);
                if (hDC != IntPtr.Zero)
                {
                    table.Overlay = Graphics.FromHdc(hDC);
                    table.Overlay.Clear(Color.Transparent);
                }

                // Show comes before sizing, so Height is known when computing Y. For a table from
                // (100,200) to (900,700) and a top panel 40 high, the panel becomes 800 wide at
                // (100,160) and the bottom panel 800 wide at (100,700).
                TableTopForm tableTopForm = new TableTopForm();
                tableTopForm.Table = table;
                tableTopForm.MainForm = this;
                tableTopForm.Show();
                tableTopForm.Width = rect.right - rect.left;
                tableTopForm.Location = new Point(rect.left, rect.top - tableTopForm.Height);
                table.TopForm = tableTopForm;

                TableBottomForm tableBottomForm = new TableBottomForm();
                tableBottomForm.Table = table;
                tableBottomForm.MainForm = this;

                // Each bottom panel gets its own service clone, which DetachFromTable clears
                // before closing the panel.
                tableBottomForm.PokerFeedsService = Config.Instance.ClonePokerFeedsService();
                tableBottomForm.Show();
                tableBottomForm.Width = rect.right - rect.left;
                tableBottomForm.Location = new Point(rect.left, rect.bottom);
                table.BottomForm = tableBottomForm;

                // Both panels go directly below the window that was above the table, which puts
                // them just over the table without activating them.
                IntPtr hWndAboveTable = GetWindow(table.Hwnd, (UIntPtr)GW_HWNDPREV);
                SetWindowPos(table.TopForm.Handle, hWndAboveTable, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (UIntPtr)(SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE));
                SetWindowPos(table.BottomForm.Handle, hWndAboveTable, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (UIntPtr)(SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE));

                // The table's hash code goes to the native side as the lParam argument, along with
                // the table's OutputCallback delegate.
                table.Cookie = BeginProcessing(filePath, table.Hwnd, new IntPtr(table.GetHashCode()), IntPtr.Zero, table.OutputCallback);

                // The temporary file is deleted as soon as BeginProcessing returns.
                System.IO.File.Delete(filePath);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns zero, ending enumeration, at the first visible child of class FTCSkinButton
        /// whose text is "TOURNEY INFO" in any case. It returns 1 for every other child. The text
        /// is read through WM_GETTEXT with a buffer that grows in steps of 256 characters.
        /// </summary>
        private IntPtr FullTiltEnumChildProc(IntPtr hwnd, IntPtr lParam)
        {
            if (IsWindowVisible(hwnd) != IntPtr.Zero)
            {
                StringBuilder className = new StringBuilder(1024);
                GetClassName(hwnd, className, new IntPtr(className.Capacity));
                String strClassName = className.ToString();
                String windowText = String.Empty;
                IntPtr refMsgResult = IntPtr.Zero;
                Int32 bufferLength = 0;
                do
                {
                    bufferLength += 256;
                    StringBuilder strWindowText = new StringBuilder(bufferLength);
                    if (GetWindowText(hwnd, new IntPtr(WM_GETTEXT), new IntPtr(strWindowText.Capacity), strWindowText, (UIntPtr)SMTO_NORMAL, (UIntPtr)TIMEOUT, ref refMsgResult) != IntPtr.Zero)
                    {
                        windowText = strWindowText.ToString();
                    }
                } while (bufferLength == refMsgResult.ToInt32());
                if (((strClassName.ToUpper() == "FTCSkinButton".ToUpper()) && (windowText.ToUpper() == "TOURNEY INFO".ToUpper())))
                {
                    return IntPtr.Zero;
                }
            }
            return new IntPtr(1);
        }

        /// <summary>
        /// Reports a match by writing 1 through lParam and returning zero, for a PTIODEVICE child
        /// exactly 98 by 106 pixels. Every other child continues the enumeration.
        /// </summary>
        private IntPtr NoblePokerEnumChildProc(IntPtr hwnd, IntPtr lParam)
        {
            RECT rect = new RECT();
            if (GetWindowRect(hwnd, ref rect) != IntPtr.Zero)
            {
                StringBuilder className = new StringBuilder(1024);
                GetClassName(hwnd, className, new IntPtr(className.Capacity));
                String strClassName = className.ToString();
                if ((strClassName.ToUpper() == "PTIODEVICE".ToUpper()) && ((rect.right - rect.left) == 98) && ((rect.bottom - rect.top) == 106))
                {
                    Marshal.WriteInt32(lParam, 1);
                    return IntPtr.Zero;
                }
            }
            return new IntPtr(1);
        }

        /// <summary>
        /// Same test as NoblePokerEnumChildProc, but for a child exactly 96 by 103 pixels.
        /// </summary>
        private IntPtr TitanPokerEnumChildProc(IntPtr hwnd, IntPtr lParam)
        {
            RECT rect = new RECT();
            if (GetWindowRect(hwnd, ref rect) != IntPtr.Zero)
            {
                StringBuilder className = new StringBuilder(1024);
                GetClassName(hwnd, className, new IntPtr(className.Capacity));
                String strClassName = className.ToString();
                if ((strClassName.ToUpper() == "PTIODEVICE".ToUpper()) && ((rect.right - rect.left) == 96) && ((rect.bottom - rect.top) == 103))
                {
                    Marshal.WriteInt32(lParam, 1);
                    return IntPtr.Zero;
                }
            }
            return new IntPtr(1);
        }

        /// <summary>
        /// Reads at most 1024 characters of each visible child's text. A Static child containing
        /// "Total Pot:", in any case, stops enumeration with zero.
        /// </summary>
        private IntPtr PartyPokerEnumChildProc(IntPtr hwnd, IntPtr lParam)
        {
            if (IsWindowVisible(hwnd) != IntPtr.Zero)
            {
                StringBuilder className = new StringBuilder(1024);
                GetClassName(hwnd, className, new IntPtr(className.Capacity));
                String strClassName = className.ToString();
                String windowText = String.Empty;
                IntPtr refMsgResult = new IntPtr(1024);
                StringBuilder strWindowText = new StringBuilder(refMsgResult.ToInt32() + 1);
                if (GetWindowText(hwnd, new IntPtr(WM_GETTEXT), new IntPtr(strWindowText.Capacity), strWindowText, (UIntPtr)SMTO_NORMAL, (UIntPtr)TIMEOUT, ref refMsgResult) != IntPtr.Zero)
                {
                    windowText = strWindowText.ToString();
                }
                if (((strClassName.ToUpper() == "Static".ToUpper()) && (windowText.ToUpper().IndexOf("Total Pot:".ToUpper()) != -1)))
                {
                    return IntPtr.Zero;
                }
            }
            return new IntPtr(1);
        }

        /// <summary>
        /// Lobby checks match on the window title text, and they run only after the table check for
        /// the same client has failed.
        /// </summary>
        private Boolean IsNoblePokerLobby(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("Noble Poker\\casino.exe".ToUpper()) != -1) && (className.ToUpper() == "PTIODEVICE".ToUpper()) && (text.IndexOf("Noble Poker: Nickname: ") != -1))
            {
                return true;
            }
            return false;
        }

        private Boolean IsTitanPokerLobby(IntPtr hWnd, String application, String className, String text)
        {
            if ((application.ToUpper().IndexOf("Titan Poker\\casino.exe".ToUpper()) != -1) && (className.ToUpper() == "PTIODEVICE".ToUpper()) && (text.IndexOf("Titan Poker: Nickname: ") != -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called once per top-level window during a scan. It ignores invisible windows, this
        /// process's own windows and known tables, resolves the owning executable, tries the client
        /// checks in order, and adds any new table to tables and the list. It returns 1 in every
        /// case, so the scan always visits every window.
        /// </summary>
        private IntPtr EnumWindowsProc(IntPtr hwnd, IntPtr lParam)
        {
            if (IsWindowVisible(hwnd) != IntPtr.Zero)
            {
                IntPtr processId = new IntPtr();
                GetWindowThreadProcessId(hwnd, ref processId);
                // Known table handles are skipped, so each table is created and attached only once
                // while it stays in tables.
                if (processId.ToInt32() != Process.GetCurrentProcess().Id && !tables.ContainsKey(hwnd.ToInt64()))
                {
                    StringBuilder className = new StringBuilder(1024);
                    GetClassName(hwnd, className, new IntPtr(className.Capacity));
                    String strClassName = className.ToString();

                    String text = String.Empty;
                    IntPtr refMsgResult = new IntPtr();
                    // The title is read in two steps: length first, then text into a buffer one
                    // larger for the terminator. A hung window, a timeout or a length of 0 leaves
                    // text empty.
                    if (SendMessageTimeoutW(hwnd, new IntPtr(WM_GETTEXTLENGTH), IntPtr.Zero, IntPtr.Zero, (UIntPtr)SMTO_ABORTIFHUNG, (UIntPtr)TIMEOUT, ref refMsgResult) != IntPtr.Zero && refMsgResult.ToInt32() > 0)
                    {
                        StringBuilder strText = new StringBuilder(refMsgResult.ToInt32() + 1);
                        if (GetWindowText(hwnd, new IntPtr(WM_GETTEXT), new IntPtr(strText.Capacity), strText, (UIntPtr)SMTO_ABORTIFHUNG, (UIntPtr)TIMEOUT, ref refMsgResult) != IntPtr.Zero)
                        {
                            text = strText.ToString();
                        }
                    }

                    String applicationFound = null;
                    // Paths are cached per process for the current scan. A process whose path
                    // cannot be found is not cached and is looked up again for its next window.
                    if (!processesList.TryGetValue(processId.ToInt32(), out applicationFound))
                    {
                        // Reset before the lookup, so that after the fallback send a non-empty
                        // value can only have come from this lookup or from a reply during the
                        // send. MainModule can throw, for example on access denial; the fallback
                        // then asks the window itself.
                        applicationPath = null;
                        try {
                            using (Process process = Process.GetProcessById(processId.ToInt32()))
                            {
                                applicationPath = process.MainModule.FileName;
                            }
                        }
                        catch (Exception) {
                        }
                        if (String.IsNullOrEmpty(applicationPath)) {
                            SendMessageTimeoutW(hwnd, WM_PPLGETAPPLICATIONPATH, callbackWindow.Handle, IntPtr.Zero, (UIntPtr)SMTO_NORMAL, (UIntPtr)TIMEOUT, ref refMsgResult);
                        }
                        if (!String.IsNullOrEmpty(applicationPath))
                        {
                            processesList.Add(processId.ToInt32(), applicationPath);
                            applicationFound = applicationPath;
                        }
                    }

                    // Windows with no class name or unresolved executable are skipped without
                    // being recorded.
                    if (!String.IsNullOrEmpty(strClassName) && !String.IsNullOrEmpty(applicationFound))
                    {
                        Table table = null;
                        // The first matching check wins. Lobby matches create no table; they only
                        // fill in the empty player names of known tables with PokerClientId 35 or
                        // 34 respectively.
                        if (IsPokerStarsTable(hwnd, applicationFound, strClassName, text))
                        {
                            table = new Table(hwnd, text, 2, 1, applicationFound);
                        }
                        else if (IsFullTiltTable(hwnd, applicationFound, strClassName, text))
                        {
                            table = new Table(hwnd, text, 28, 2, applicationFound);
                        }
                        else if (IsPartyPokerTable(hwnd, applicationFound, strClassName, text))
                        {
                            table = new Table(hwnd, text, 1, 5, applicationFound);
                        }
                        else if (IsNoblePokerTable(hwnd, applicationFound, strClassName, text))
                        {
                            table = new Table(hwnd, text, 35, 9, applicationFound);
                        }
                        else if (IsNoblePokerLobby(hwnd, applicationFound, strClassName, text))
                        {
                            // Match always succeeds because of the bare .* branch; an empty group
                            // 1 leaves the names empty for a later scan to fill.
                            Match match = iPokerNicknameTemplate.Match(text);
                            if (match.Success)
                            {
                                foreach (Table t in tables.Values)
                                {
                                    if (t.PokerClientId == 35 && String.IsNullOrEmpty(t.PlayerName))
                                    {
                                        t.PlayerName = match.Groups[1].Value.Trim();
                                    }
                                }
                            }
                        }
                        else if (IsTitanPokerTable(hwnd, applicationFound, strClassName, text))
                        {
                            table = new Table(hwnd, text, 34, 9, applicationFound);
                        }
                        else if (IsTitanPokerLobby(hwnd, applicationFound, strClassName, text))
                        {
                            Match match = iPokerNicknameTemplate.Match(text);
                            if (match.Success)
                            {
                                foreach (Table t in tables.Values)
                                {
                                    if (t.PokerClientId == 34 && String.IsNullOrEmpty(t.PlayerName))
                                    {
                                        t.PlayerName = match.Groups[1].Value.Trim();
                                    }
                                }
                            }
                        }

                        if (table != null)
                        {
                            tables.Add(hwnd.ToInt64(), table);
                            tablesCheckedListBox.Items.Add(table);
                            if (Config.Instance.AutoConnect)
                            {
                                // AttachToTable returns false only when GetWindowRect fails. The
                                // table then stays in tables unchecked, so later scans do not
                                // rediscover it. The item is looked up again, since items may
                                // have left the list meanwhile.
                                if (AttachToTable(table) && table.Hwnd != IntPtr.Zero)
                                {
                                    tablesCheckedListBox.SetItemChecked(tablesCheckedListBox.Items.IndexOf(table), true);
                                }
                                // Hwnd is zeroed by the WM_DESTROYSOURCE handler in
                                // CallbackWndProc. A zero here means that handler ran while
                                // AttachToTable was waiting on the table window and has already
                                // taken the table out of tables and the list; the panels made
                                // after it ran are closed here.
                                if (table.Hwnd == IntPtr.Zero)
                                {
                                    tables.Remove(hwnd.ToInt64());
                                    DetachFromTable(table);
                                    tablesCheckedListBox.Items.Remove(table);
                                }
                            }
                        }
                    }
                }
            }
            return new IntPtr(1);
        }

        #endregion

        /// <summary>
        /// Table notification timer.
        /// </summary>
        private void tableScanTimer_Tick(object sender, EventArgs e)
        {
            // Clear the collected application paths.
            processesList.Clear();

            // Windows are enumerated only while a user is logged in; the cache is cleared every
            // tick regardless.
            if (login) {
                EnumWindows(EnumWindowsProc, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Reacts only to real transitions: unchecking an attached table detaches it, and checking
        /// an unattached one attaches it. The TopForm tests stop the SetItemChecked calls made
        /// after AttachToTable and inside DetachFromTable from repeating that work.
        /// </summary>
        private void tablesCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Table table = (Table)tablesCheckedListBox.Items[e.Index];

            if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked && table.TopForm != null) {
                DetachFromTable(table);
            }
            else if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked && table.TopForm == null) {
                AttachToTable(table);
            }
        }


        /// <summary>
        /// Launches the Game Profile Settings section of the application (PokerProfileBuilder.exe).
        /// </summary>
        private void gameProfileSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            // The profile builder is started through the shell from the executable's own folder.
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.FileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), GAMEPROFILEBUILDERFILENAME);
            proc.WindowStyle = ProcessWindowStyle.Normal;
            proc.UseShellExecute = true;
            Process.Start(proc);
        }

        private void autoLoadProfileSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoLoadProfileForm autoLoadForm = new AutoLoadProfileForm();
            // With DefaultAutoLoadProfileSettings "Default", the dialog is offered
            // AutoLoadSettings\Default.autload under the executable's folder if that file exists.
            // Choosing X.autload then stores "X".
            String filePath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AutoLoadSettings"), Config.Instance.DefaultAutoLoadProfileSettings + ".autload");
            if (File.Exists(filePath))
            {
                autoLoadForm.FilePath = filePath;
            }
            if (autoLoadForm.ShowDialog(this) == DialogResult.OK)
            {
                Config.Instance.DefaultAutoLoadProfileSettings = Path.GetFileNameWithoutExtension(autoLoadForm.FilePath);
            }
        }

        private void tableTypeSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TableTypesForm tableTypesForm = new TableTypesForm();
            // Same scheme with the TableTypeSettings folder and the .tbltypes extension; only the
            // name without extension is stored after OK.
            String filePath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TableTypeSettings"), Config.Instance.DefaultTableTypeSettings + ".tbltypes");
            if (File.Exists(filePath))
            {
                tableTypesForm.FilePath = filePath;
            }
            if (tableTypesForm.ShowDialog(this) == DialogResult.OK)
            {
                Config.Instance.DefaultTableTypeSettings = Path.GetFileNameWithoutExtension(tableTypesForm.FilePath);
            }
        }

        private void playerTypeSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayerTypesForm playerTypesForm = new PlayerTypesForm();
            // Same scheme with the PlayerTypeSettings folder and the .plrtypes extension.
            String filePath = Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PlayerTypeSettings"), Config.Instance.DefaultPlayerTypeSettings + ".plrtypes");
            if (File.Exists(filePath))
            {
                playerTypesForm.FilePath = filePath;
            }
            if (playerTypesForm.ShowDialog(this) == DialogResult.OK)
            {
                Config.Instance.DefaultPlayerTypeSettings = Path.GetFileNameWithoutExtension(playerTypesForm.FilePath);
            }
        }
    }
}
