/*
 * Binds a global hotkey that copies the selection in the foreground application, reformats the
 * copied text as SQL with the active profile, and pastes the result back. HotKeyPressed builds
 * four threads, and copyFormatAndPaste runs them one after another in STA apartments: simulated
 * Ctrl+C, clipboard read, clipboard write, then simulated Ctrl+V. The threads hand data over
 * through the clipboardText and formattedSQLstring fields, so each one must finish before the next
 * one starts. The hotkey and the start options are stored as key=value lines in a config file;
 * readAndProcessIniFile loads it at construction and saveEnvironmentInFile rewrites it after every
 * change.
 */
using com.velvotec.api;
using TellaLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WindowsInput;

namespace DBeaver
{
	/// <summary>
	/// Form through which the user picks one of five formatting profiles and registers the hotkey;
	/// a static field allows only one instance to be open at a time.
	/// </summary>
	public class HotkeyForm : Form
	{
		/// <summary>
		/// When true, debugOutput writes trace lines to the console; while it is false, all the
		/// trace calls below do nothing.
		/// </summary>
		bool debuggingWanted = false;

		MenuStrip menuStrip1;
		/// <summary>
		/// The single open instance; GetInstance fills it and HotkeyForm_FormClosing clears it.
		/// </summary>
		private static HotkeyForm openForm;
		/// <summary>
		/// Key into profiles, set by activateProfile and read by copyFormatAndPaste each time the
		/// hotkey fires.
		/// </summary>
		private int activeProfileId;
		private Dictionary<int, ProfileButton> profileButtons;
		private Dictionary<int, Profile> profiles;
		string lastClipboardText = "";
		string clipboardText = "";

		[DllImport("user32.dll")]
		internal static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll")]
		internal static extern bool CloseClipboard();

		[DllImport("user32.dll")]
		internal static extern bool SetClipboardData(uint uFormat, IntPtr data);

		[DllImport("user32.dll")]
		internal static extern IntPtr GetClipboardData(uint uFormat);

		[DllImport("user32.dll")]
		internal static extern uint GetClipboardSequenceNumber();

		/// <summary>
		/// Returns the existing form if one is open; otherwise it builds a new one, so path and the
		/// dictionaries take effect only on the first call after a close.
		/// </summary>
		public static HotkeyForm GetInstance(string path, Dictionary<int, Profile> profileWorkDictionary, Dictionary<int, ProfileButton> profileButtonDictionary)
		{
			if (openForm == null)
			{
				openForm = new HotkeyForm(path, profileWorkDictionary, profileButtonDictionary);
			}
			return openForm;
		}

		/// <summary>
		/// Both dictionaries are used as given, not copied; profileButtons must contain keys 1 to
		/// 5, or the lookups below throw KeyNotFoundException.
		/// </summary>
		private HotkeyForm(string path, Dictionary<int, Profile> profileWorkDictionary, Dictionary<int, ProfileButton> profileButtonDictionary)
		{
			profiles = profileWorkDictionary;
			profileButtons = profileButtonDictionary;
			InitializeComponent();
			profileu1button.Text = profileButtons[1].ButtonText;
			profileu2button.Text = profileButtons[2].ButtonText;
			profileu3button.Text = profileButtons[3].ButtonText;
			profileu4button.Text = profileButtons[4].ButtonText;
			profileu5button.Text = profileButtons[5].ButtonText;
			profileu1button.ForeColor = profileButtons[1].GuiColor;
			profileu2button.ForeColor = profileButtons[2].GuiColor;
			profileu3button.ForeColor = profileButtons[3].GuiColor;
			profileu4button.ForeColor = profileButtons[4].GuiColor;
			profileu5button.ForeColor = profileButtons[5].GuiColor;
			profileu1button.FlatAppearance.BorderColor = profileButtons[1].GuiColor;
			profileu2button.FlatAppearance.BorderColor = profileButtons[2].GuiColor;
			profileu3button.FlatAppearance.BorderColor = profileButtons[3].GuiColor;
			profileu4button.FlatAppearance.BorderColor = profileButtons[4].GuiColor;
			profileu5button.FlatAppearance.BorderColor = profileButtons[5].GuiColor;
			// Profile 1 is active until the user clicks another profile button.
			activateProfile(profileButtons[1]);
			optionsToolStripMenuItem.Visible = false;
			// iniPath must be set before readAndProcessIniFile, which builds the config file path
			// from it.
			iniPath = path;
			tbHotKey.Enabled = true;
			readAndProcessIniFile();
			// startMinimized is set only by readAndProcessIniFile, so this check must come after
			// that call.
			if (startMinimized) { WindowState = FormWindowState.Minimized; }
		}

		/// <summary>
		/// Reads the config file line by line, restores the saved options and menu ticks, and
		/// registers the saved hotkey when autoregister=True and both hotkey lines were found.
		/// </summary>
		private void readAndProcessIniFile()
		{
			string key = "";
			string[] modifierArray = { };
			// Counts the hkmodifiers= and hkkey= lines seen; auto-registration needs this to be 2.
			int keyCounter = 0;

			KeyModifiers modifiers;
			try
			{
				string path = Path.Combine(iniPath, @"velvotechkhenvironment.cfg");
				using (StreamReader reader = new StreamReader(path))
				{
					while (!reader.EndOfStream)
					{
						string line = reader.ReadLine();
						// Each matched line has its prefix stripped before the next check, so one
						// line is handled by a single branch.
						if (line.StartsWith("hkmodifiers=")) { keyCounter++; line = line.Replace("hkmodifiers=", ""); modifierArray = line.Split(','); }
						if (line.StartsWith("hkkey=")) { keyCounter++; line = line.Replace("hkkey=", ""); key = line; }
						if (line.StartsWith("startmin="))
						{
							line = line.Replace("startmin=", "");
							// Only the exact text "True" (what bool.ToString writes) switches an
							// option on; any other value leaves the default of false.
							if (line == "True")
							{
								startMinimized = true;
								startApplicationMinimizedToolStripMenuItem.Checked = true;
								startApplicationMinimizedToolStripMenuItem.Enabled = true;
							}
						}
						if (line.StartsWith("autoregister="))
						{
							line = line.Replace("autoregister=", "");
							if (line == "True")
							{
								autoRegister = true;
								autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Checked = true;
								autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Enabled = true;
							}
						}
						if (line.StartsWith("windowsstart="))
						{
							line = line.Replace("windowsstart=", "");
							if (line == "True")
							{
								windowsStart = true;
								startApplicationWhenWindowsStartsToolStripMenuItem.Checked = true;
								// The Startup shortcut is written again on every start while this
								// option is on.
								addWindowsStart();
							}
						}
					}
				}
			}
			catch (DirectoryNotFoundException)
			{
			}
			catch (FileNotFoundException)
			{
			}

			modifiers = KeyModifiers.None;
			if (autoRegister && keyCounter == 2)
			{

				foreach (string modifierString in modifierArray)
				{
					// Trim lets a value that follows a comma and a space, such as " Alt", still
					// match.
					if (modifierString.Trim() == "Control")
					{ modifiers |= KeyModifiers.Control; }
					if (modifierString.Trim() == "Alt") { modifiers |= KeyModifiers.Alt; }
					if (modifierString.Trim() == "Shift") { modifiers |= KeyModifiers.Shift; }
				}
				// key must be the name of a Keys member, as saveEnvironmentInFile writes it.
				registerKey = (Keys)Enum.Parse(typeof(Keys), key);
				registerModifiers = modifiers;
				tbHotKey.Text = "" + registerModifiers + '+' + registerKey;
				try
				{
					// Same registration and UI state changes as btnRegister_Click; both use hotkey
					// id 100.
					hotKeyToRegister = new HotKeyRegister(this.Handle, 100, registerModifiers, registerKey);
					hotKeyToRegister.HotKeyPressed += new EventHandler(HotKeyPressed);
					btnRegister.Enabled = false;
					tbHotKey.Enabled = false;
					btnUnregister.Enabled = true;
					registertextBox.Text = "Hotkey OK";
					registertextBox.ForeColor = System.Drawing.Color.DarkGreen;
					autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Enabled = true;
					startApplicationMinimizedToolStripMenuItem.Enabled = true;
					startApplicationWhenWindowsStartsToolStripMenuItem.Enabled = true;
				}
				catch (ArgumentException ex)
				{
					MessageBox.Show(ex.Message);
				}
				catch (ApplicationException ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Captures the hotkey combination from key presses instead of typed text. Only presses
		/// that include a modifier are used; GetModifiers splits KeyData into the modifier flags
		/// and the plain key.
		/// </summary>
		private void tbHotKey_KeyDown(object sender, KeyEventArgs e)
		{
			// Keeps the pressed key from being typed into the text box.
			e.SuppressKeyPress = true;
			if (e.Modifiers != Keys.None)
			{
				Keys key = Keys.None;
				KeyModifiers modifiers = HotKeyRegister.GetModifiers(e.KeyData, out key);
				// key stays None while only modifiers are held, so pressing Ctrl alone does not
				// enable Register.
				if (key != Keys.None)
				{
					registerKey = key;
					registerModifiers = modifiers;
					tbHotKey.Text = "" + registerModifiers + '+' + registerKey;
					btnRegister.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Saves the environment before registering, so the chosen combination is written to the
		/// file even if registration throws.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			saveEnvironmentInFile();
			try
			{
				hotKeyToRegister = new HotKeyRegister(this.Handle, 100, registerModifiers, registerKey);
				hotKeyToRegister.HotKeyPressed += new EventHandler(HotKeyPressed);
				btnRegister.Enabled = false;
				tbHotKey.Enabled = false;
				btnUnregister.Enabled = true;
				registertextBox.Text = "Hotkey OK";
				registertextBox.ForeColor = System.Drawing.Color.DarkGreen;
				autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Enabled = true;
				startApplicationMinimizedToolStripMenuItem.Enabled = true;
				startApplicationWhenWindowsStartsToolStripMenuItem.Enabled = true;
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Keeps tracing in one place so it can be switched on and off with debuggingWanted.
		/// </summary>
		void debugOutput(string s)
		{
			if (debuggingWanted)
				Console.WriteLine(s);
		}

		[STAThread]
		private void HotKeyPressed(object sender, EventArgs e)
		{
			Thread t0_ctrlC = new Thread(_ctrlC_ =>
			{
				try
				{
					debugOutput("t0_ctrlC: " + Thread.CurrentThread.ManagedThreadId.ToString());
					InputSimulator inp = new InputSimulator();
					// Remembers the clipboard sequence number, so the wait below can tell when the
					// copy has reached the clipboard.
					uint clipboardNumber = GetClipboardSequenceNumber();
					inp.Keyboard.ModifiedKeyStroke(WindowsInput.Native.VirtualKeyCode.CONTROL, WindowsInput.Native.VirtualKeyCode.VK_C);
					// The foreground application copies when it reads the keys: wait up to a second for the clipboard to change.
					for (int i = 0; i < 20 && GetClipboardSequenceNumber() == clipboardNumber; i++) Thread.Sleep(50);
					debugOutput("t0_ctrlC OK");
				}
				catch (Exception ex)
				{
					debugOutput("t0_ctrlC not OK");
					// t1 replaces clipboardText later, so this message only reaches the trace at
					// the end of the t0 step.
					clipboardText = "*** Control-C Exception \n" + ex.ToString();
				}
				debugOutput("t0_ctrlC fertig Thread");
			});
			IDataObject idat = null;
			Exception threadEx = null;
			// Reads text from the clipboard and retries every 100 ms after any exception until a
			// read succeeds.
			Thread t1_getClipboard = new Thread(_getClipboard_ =>
			{
				bool success = false;
				while (!success)
				{
					try
					{
						debugOutput("t1_getClipboard: " + Thread.CurrentThread.ManagedThreadId.ToString());
						idat = Clipboard.GetDataObject();
						// No text on the clipboard gives null, which makes copyFormatAndPaste stop
						// before formatting and pasting.
						if (idat == null || !idat.GetDataPresent(DataFormats.Text))
							clipboardText = null;
						else
							clipboardText = idat.GetData(DataFormats.UnicodeText).ToString();
						debugOutput("t1_getClipboaard ok");
						debugOutput("t1_getClipboaard Clipboard content:\n" + clipboardText?.Length +
							"\n------------------------------------");
						success = true;
					}
					catch (Exception ex)
					{
						Thread.Sleep(100);
						threadEx = ex;
						clipboardText = ex.ToString();
						debugOutput("t1_getClipboaard not ok!!!!!!!!!!! --> catch Exception");
						debugOutput(ex.ToString());
					}
				}
				debugOutput("t1_getClipboaard fertig Thread");
			});

			// Writes formattedSQLstring to the clipboard; it reads the field when the thread runs,
			// so formatting must be done before this thread starts.
			Thread t3_setClipBoard = new Thread(_getClipboard_ =>
			{
				try
				{
					debugOutput("t3_setClipBoard: " + Thread.CurrentThread.ManagedThreadId.ToString());
					new SetClipboardHelper(DataFormats.Text, formattedSQLstring).Go();
					debugOutput("t3_setClipBoard ok");
				}
				catch (Exception ex)
				{
					threadEx = ex;
					debugOutput("t3_setClipBoard not ok");
				}
				debugOutput("t3_setClipBoard fertig Thread");
			});
			// Sends Ctrl+V, so the foreground application pastes the formatted text over the
			// selection it copied.
			Thread t4_ctrlV = new Thread(_ctrlV_ =>
			{
				try
				{
					debugOutput("t4_ctrlV: " + Thread.CurrentThread.ManagedThreadId.ToString());
					InputSimulator inp = new InputSimulator();
					inp.Keyboard.ModifiedKeyStroke(WindowsInput.Native.VirtualKeyCode.CONTROL, WindowsInput.Native.VirtualKeyCode.VK_V);
					debugOutput("t4_ctrlV ok");
				}
				catch (Exception)
				{
					debugOutput("t4_ctrlV not ok");
				}
				debugOutput("t4_ctrlV fertig Thread");
			});
			copyFormatAndPaste(t0_ctrlC, t1_getClipboard, t3_setClipBoard, t4_ctrlV);

		}
		/// <summary>
		/// Runs the steps strictly in order: each thread is made STA, started and joined before the
		/// next one, and the calling thread blocks until the paste has been sent.
		/// </summary>
		private void copyFormatAndPaste(Thread t0_ctrlC, Thread t1_getClipboard, Thread t3_setClipBoard, Thread t4_ctrlV)
		{   // ********* t0 ControlC
			debugOutput("*****************************************************************************************");
			debugOutput("----- t0_ctrlC Before Start -----------");
			// Clipboard access from Windows Forms requires an STA thread, so every step thread is
			// set to STA before Start.
			t0_ctrlC.SetApartmentState(ApartmentState.STA);
			t0_ctrlC.Start();
			debugOutput("t0_ctrlC " + t0_ctrlC.ThreadState.ToString());
			debugOutput("t0_ctrlC Before Join");
			debugOutput("t0_ctrlC " + t0_ctrlC.ThreadState.ToString());
			t0_ctrlC.Join();
			debugOutput("t0_ctrlC After Join");
			debugOutput("t0_ctrlC " + t0_ctrlC.ThreadState.ToString());

			debugOutput("t0--Text in Clipboard: " + clipboardText);
			debugOutput("----- t0_ctrlC ENDE---------");
			while (t0_ctrlC.IsAlive) { debugOutput("t0_ctrlC Alive"); Thread.Sleep(100); }

			// ********** t1 ClipBoard lesen
			debugOutput("..........t1_getClipboard Before Start............");
			t1_getClipboard.SetApartmentState(ApartmentState.STA);
			t1_getClipboard.Start();
			debugOutput("t1_getClipboard Before Join");
			t1_getClipboard.Join();
			debugOutput("t1_getClipboard After Join");
			debugOutput("........ t1_getClipboard ENDE ...........");
			while (t1_getClipboard.IsAlive) { debugOutput("t1_getClipboard Alive"); Thread.Sleep(100); }

			// Nothing is formatted or pasted when the clipboard held no text.
			if (clipboardText is null)
			{
				debugOutput("----- t1 clipboardText == null---------");
				return;
			}

			debugOutput("t1--Text in Clipboard: " + clipboardText);

			// ********** Format the content
			debugOutput("# # # # # # # # Format START # # # # # # # # #");
			// profiles must contain activeProfileId; the formatter is built with that profile's
			// settings.
			SQLFormatter sqlformatter = new SQLFormatter(profiles[activeProfileId]);
			sqlformatter.formatSQL(clipboardText);
			formattedSQLstring = sqlformatter.getFormattedSQLinString();
			// Keeps the formatted text as the last result.
			lastClipboardText = formattedSQLstring;
			debugOutput("Format ok");
			debugOutput("# # # # # # # # Format ENDE # # # # # # # #");

			// ********** t3 Clipboard setzen
			debugOutput("------------ t3_setClipBoard Before Start ---------------");
			t3_setClipBoard.SetApartmentState(ApartmentState.STA);
			t3_setClipBoard.Start();
			debugOutput("t3_setClipBoard Before Wait");
			t3_setClipBoard.Join();
			// Adds a 150 ms pause after the clipboard write, before the paste keystroke is
			// started.
			Thread.Sleep(150);
			debugOutput("t3_setClipBoard After Wait");
			debugOutput("------------- t3_setClipBoard ENDE -----------------");
			while (t3_setClipBoard.IsAlive) { debugOutput("t3_setClipBoard Alive"); Thread.Sleep(100); }

			// *********** t4 CTRL-V 
			debugOutput("......... t4_ctrlV Before Start ...........");
			t4_ctrlV.SetApartmentState(ApartmentState.STA);
			t4_ctrlV.Start();
			debugOutput("t4 Before Wait");
			t0_ctrlC.Join();
			t4_ctrlV.Join();
			Thread.Sleep(150);
			debugOutput("t4 After Wait");

			debugOutput("........ t4_ctrlV ENDE ......");
			debugOutput("==========================================");

		}
		/// <summary>
		/// Removes the hotkey registration and returns the form to capture mode. Auto-registration
		/// is switched off and saved, so the next start will not register the hotkey again.
		/// </summary>
		private void btnUnregister_Click(object sender, EventArgs e)
		{
			if (hotKeyToRegister != null)
			{
				hotKeyToRegister.Dispose();
				hotKeyToRegister = null;
			}
			tbHotKey.Enabled = true;
			tbHotKey.Text = "Click here and press the hotkeys";
			tbHotKey.Focus();
			tbHotKey.SelectionStart = 0;
			tbHotKey.SelectionLength = 0;
			btnRegister.Enabled = false;
			btnUnregister.Enabled = false;
			// The status message depends on whether the auto-register menu item was ticked when
			// Unregister was pressed.
			if (autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Checked)
			{ registertextBox.Text = "Hotkey unregistered and automatic registration deactivated."; }
			else { registertextBox.Text = "Hotkey unregistered"; }
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Enabled = false;
			autoRegister = false;
			saveEnvironmentInFile();

		}

		/// <summary>
		/// Active hotkey registration, or null when none is registered; it is disposed on
		/// Unregister and on close.
		/// </summary>
		WindowsInput.HotKeyRegister hotKeyToRegister = null;

		/// <summary>
		/// Disposing the registration here ends the hotkey when the window closes.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (hotKeyToRegister != null)
			{
				hotKeyToRegister.Dispose();
				hotKeyToRegister = null;
			}
			base.OnClosed(e);
		}

		private bool startMinimized = false;
		private bool autoRegister = false;
		private bool windowsStart = false;

		private string formattedSQLstring = "";

		/// <summary>
		/// Overwrites the config file with five key=value lines in the format readAndProcessIniFile
		/// parses, for example startmin=True.
		/// </summary>
		private void saveEnvironmentInFile()
		{
			string path = Path.Combine(iniPath, @"velvotechkhenvironment.cfg");
			using (StreamWriter writer = new StreamWriter(path))
			{
				writer.WriteLine("hkmodifiers=" + registerModifiers.ToString());
				writer.WriteLine("hkkey=" + registerKey.ToString());
				writer.WriteLine("startmin=" + startMinimized.ToString());
				writer.WriteLine("autoregister=" + autoRegister.ToString());
				writer.WriteLine("windowsstart=" + windowsStart.ToString());
			}
		}
		/// <summary>
		/// Creates a shortcut to this executable in the user's Startup folder through the
		/// WScript.Shell COM object, using late binding through reflection; any error is shown in
		/// red in the status box.
		/// </summary>
		private void addWindowsStart()
		{
			try
			{
				string startupFolderPath = Environment.GetFolderPath(
			  Environment.SpecialFolder.Startup);

				// Combine the base folder with your specific folder....
				string specificFolder = Path.Combine(startupFolderPath,
				  "VelvoTecHotkey.lnk");
				Type t = Type.GetTypeFromProgID("WScript.Shell");
				object o = Activator.CreateInstance(t);
				object lnk = t.InvokeMember("CreateShortcut",
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, o, new object[] { specificFolder });
				Type lType = lnk.GetType();
				lType.InvokeMember("TargetPath",
			  BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, lnk, new object[] { Application.ExecutablePath });
				lType.InvokeMember("WorkingDirectory",
			  BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, lnk, new object[] { startupFolderPath });
				lType.InvokeMember("Save",
			  BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, lnk, null);
			}
			catch (Exception e)
			{
				registertextBox.Text = e.ToString();
				registertextBox.ForeColor = System.Drawing.Color.DarkRed;
			}
		}
		/// <summary>
		/// Deletes the Startup shortcut; File.Delete does not throw when the file is already
		/// absent, but other errors are shown in red in the status box.
		/// </summary>
		private void removeWindowsStart()
		{
			try
			{
				string startupFolderPath = Environment.GetFolderPath(
				  Environment.SpecialFolder.Startup);

				// Combine the base folder with your specific folder....
				string specificFolder = Path.Combine(startupFolderPath,
				  "VelvoTecHotkey.lnk");

				File.Delete(specificFolder);
			}
			catch (Exception e)
			{
				registertextBox.Text = e.ToString();
				registertextBox.ForeColor = System.Drawing.Color.DarkRed;
			}
		}


		/// <summary>
		/// The menu items use CheckOnClick, so Checked already holds the new state when Click is
		/// raised; each handler copies it and saves the file.
		/// </summary>
		private void registerHotkeyWhenApplicationStartsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			autoRegister = autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Checked;
			saveEnvironmentInFile();
		}

		private void startApplicationMinimizedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			startMinimized = startApplicationMinimizedToolStripMenuItem.Checked;
			saveEnvironmentInFile();
		}

		/// <summary>
		/// Adds or removes the Startup shortcut to match the new tick before saving.
		/// </summary>
		private void startApplicationWhenWindowsStartsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			windowsStart = startApplicationWhenWindowsStartsToolStripMenuItem.Checked;
			if (windowsStart) addWindowsStart();
			else removeWindowsStart();
			saveEnvironmentInFile();
		}

		private void profileu1button_Click(object sender, EventArgs e)
		{
			activateProfile(profileButtons[1]);
		}
		/// <summary>
		/// Makes the given button's profile the one used by the next hotkey press and shows its
		/// name in its color.
		/// </summary>
		private void activateProfile(ProfileButton profileButton)
		{
			activeProfileId = profileButton.Id;
			activeProfileTextBox.ForeColor = profileButton.GuiColor;
			activeProfileTextBox.Text = "\" " + profileButton.ButtonText + " \" is active.";
		}

		private void profileu2button_Click(object sender, EventArgs e)
		{
			activateProfile(profileButtons[2]);
		}

		private void profileu3button_Click(object sender, EventArgs e)
		{
			activateProfile(profileButtons[3]);
		}

		private void profileu4button_Click(object sender, EventArgs e)
		{
			activateProfile(profileButtons[4]);
		}

		private void profileu5button_Click(object sender, EventArgs e)
		{
			activateProfile(profileButtons[5]);
		}

		private void label5_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clearing the static instance lets the next GetInstance call build a fresh form.
		/// </summary>
		private void HotkeyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			openForm = null;
		}
		/// <summary>
		/// Folder that holds the config file; it is set in the constructor.
		/// </summary>
		private string iniPath = "";

		/// <summary>
		/// Hier wird die Taste gespeichert.
		/// </summary>
		private Keys registerKey = Keys.None;
		/// <summary>
		/// Hier werden die Modifikatoren gespeichert.
		/// </summary>
		private KeyModifiers registerModifiers = KeyModifiers.None;
		TextBox tbHotKey;
		Button btnRegister;
		Button btnUnregister;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem autoregisterHotkeyWhenApplicationStartsToolStripMenuItem;
		private ToolStripMenuItem startApplicationWhenWindowsStartsToolStripMenuItem;
		private ToolStripMenuItem startApplicationMinimizedToolStripMenuItem;
		private Label label4;
		private Label label3;
		private TextBox registertextBox;
		private Button profileu1button;
		private Button profileu2button;
		private Button profileu3button;
		private Button profileu4button;
		private Button profileu5button;
		private FlowLayoutPanel flowLayoutPanel1;
		private TextBox activeProfileTextBox;
		private Label label1;
		private Label label2;
		private Label label5;
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only on an explicit Dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tbHotKey = new TextBox();
			btnRegister = new Button();
			btnUnregister = new Button();
			label4 = new Label();
			label3 = new Label();
			menuStrip1 = new MenuStrip();
			optionsToolStripMenuItem = new ToolStripMenuItem();
			startApplicationWhenWindowsStartsToolStripMenuItem = new ToolStripMenuItem();
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem = new ToolStripMenuItem();
			startApplicationMinimizedToolStripMenuItem = new ToolStripMenuItem();
			registertextBox = new TextBox();
			profileu1button = new Button();
			profileu2button = new Button();
			profileu3button = new Button();
			profileu4button = new Button();
			profileu5button = new Button();
			flowLayoutPanel1 = new FlowLayoutPanel();
			activeProfileTextBox = new TextBox();
			label1 = new Label();
			label2 = new Label();
			label5 = new Label();
			menuStrip1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tbHotKey
			// 
			tbHotKey.BackColor = System.Drawing.Color.FloralWhite;
			tbHotKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			tbHotKey.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			tbHotKey.ImeMode = ImeMode.Disable;
			tbHotKey.Location = new System.Drawing.Point(38, 252);
			tbHotKey.Name = "tbHotKey";
			tbHotKey.Size = new System.Drawing.Size(220, 22);
			tbHotKey.TabIndex = 1;
			tbHotKey.Text = "Click here and press the hotkeys";
			tbHotKey.KeyDown += new KeyEventHandler(tbHotKey_KeyDown);
			// 
			// btnRegister
			// 
			btnRegister.Enabled = false;
			btnRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnRegister.Location = new System.Drawing.Point(38, 304);
			btnRegister.Name = "btnRegister";
			btnRegister.Size = new System.Drawing.Size(91, 39);
			btnRegister.TabIndex = 2;
			btnRegister.Text = "Register";
			btnRegister.UseVisualStyleBackColor = true;
			btnRegister.Click += new EventHandler(btnRegister_Click);
			// 
			// btnUnregister
			// 
			btnUnregister.Enabled = false;
			btnUnregister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnUnregister.Location = new System.Drawing.Point(146, 304);
			btnUnregister.Name = "btnUnregister";
			btnUnregister.Size = new System.Drawing.Size(91, 39);
			btnUnregister.TabIndex = 3;
			btnUnregister.Text = "Unregister";
			btnUnregister.UseVisualStyleBackColor = true;
			btnUnregister.Click += new EventHandler(btnUnregister_Click);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.BackColor = System.Drawing.Color.FloralWhite;
			label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			label4.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			label4.Location = new System.Drawing.Point(36, 277);
			label4.Name = "label4";
			label4.Padding = new Padding(5, 0, 0, 0);
			label4.Size = new System.Drawing.Size(216, 13);
			label4.TabIndex = 24;
			label4.Text = "Only CTRL modifier supported. e.g. \"ctrl+F\"";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.BackColor = System.Drawing.Color.FloralWhite;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label3.Location = new System.Drawing.Point(34, 52);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(294, 18);
			label3.TabIndex = 21;
			label3.Text = "Register VelvoTec Windows Hotkey";
			// 
			// menuStrip1
			// 
			menuStrip1.BackColor = System.Drawing.Color.Lavender;
			menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			menuStrip1.Items.AddRange(new ToolStripItem[] { optionsToolStripMenuItem });
			menuStrip1.Location = new System.Drawing.Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new System.Drawing.Size(619, 24);
			menuStrip1.TabIndex = 21;
			menuStrip1.Text = "menuStrip1";
			// 
			// optionsToolStripMenuItem
			// 
			optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { startApplicationWhenWindowsStartsToolStripMenuItem, autoregisterHotkeyWhenApplicationStartsToolStripMenuItem, startApplicationMinimizedToolStripMenuItem });
			optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			optionsToolStripMenuItem.Text = "Options";
			// 
			// startApplicationWhenWindowsStartsToolStripMenuItem
			// 
			startApplicationWhenWindowsStartsToolStripMenuItem.CheckOnClick = true;
			startApplicationWhenWindowsStartsToolStripMenuItem.Name = "startApplicationWhenWindowsStartsToolStripMenuItem";
			startApplicationWhenWindowsStartsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			startApplicationWhenWindowsStartsToolStripMenuItem.Text = "Start with Windows";
			startApplicationWhenWindowsStartsToolStripMenuItem.Click += new EventHandler(startApplicationWhenWindowsStartsToolStripMenuItem_Click);
			// 
			// autoregisterHotkeyWhenApplicationStartsToolStripMenuItem
			// 
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.CheckOnClick = true;
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Enabled = false;
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Name = "autoregisterHotkeyWhenApplicationStartsToolStripMenuItem";
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Text = "Auto Register Hotkey";
			autoregisterHotkeyWhenApplicationStartsToolStripMenuItem.Click += new EventHandler(registerHotkeyWhenApplicationStartsToolStripMenuItem_Click);
			// 
			// startApplicationMinimizedToolStripMenuItem
			// 
			startApplicationMinimizedToolStripMenuItem.CheckOnClick = true;
			startApplicationMinimizedToolStripMenuItem.Name = "startApplicationMinimizedToolStripMenuItem";
			startApplicationMinimizedToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			startApplicationMinimizedToolStripMenuItem.Text = "Start minimized";
			startApplicationMinimizedToolStripMenuItem.Click += new EventHandler(startApplicationMinimizedToolStripMenuItem_Click);
			// 
			// registertextBox
			// 
			registertextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			registertextBox.Location = new System.Drawing.Point(37, 373);
			registertextBox.Name = "registertextBox";
			registertextBox.Size = new System.Drawing.Size(553, 21);
			registertextBox.TabIndex = 25;
			// 
			// profileu1button
			// 
			profileu1button.AutoSize = true;
			profileu1button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			profileu1button.BackColor = System.Drawing.Color.Gainsboro;
			profileu1button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
			profileu1button.FlatStyle = FlatStyle.Flat;
			profileu1button.ForeColor = System.Drawing.Color.CornflowerBlue;
			profileu1button.Location = new System.Drawing.Point(0, 0);
			profileu1button.Margin = new Padding(0, 0, 2, 0);
			profileu1button.Name = "profileu1button";
			profileu1button.Size = new System.Drawing.Size(25, 25);
			profileu1button.TabIndex = 26;
			profileu1button.Text = "1";
			profileu1button.UseVisualStyleBackColor = false;
			profileu1button.Click += new EventHandler(profileu1button_Click);
			// 
			// profileu2button
			// 
			profileu2button.AutoSize = true;
			profileu2button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			profileu2button.BackColor = System.Drawing.Color.Gainsboro;
			profileu2button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
			profileu2button.FlatStyle = FlatStyle.Flat;
			profileu2button.ForeColor = System.Drawing.Color.IndianRed;
			profileu2button.Location = new System.Drawing.Point(27, 0);
			profileu2button.Margin = new Padding(0, 0, 2, 0);
			profileu2button.Name = "profileu2button";
			profileu2button.Size = new System.Drawing.Size(25, 25);
			profileu2button.TabIndex = 27;
			profileu2button.Text = "2";
			profileu2button.UseVisualStyleBackColor = false;
			profileu2button.Click += new EventHandler(profileu2button_Click);
			// 
			// profileu3button
			// 
			profileu3button.AutoSize = true;
			profileu3button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			profileu3button.BackColor = System.Drawing.Color.Gainsboro;
			profileu3button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
			profileu3button.FlatStyle = FlatStyle.Flat;
			profileu3button.ForeColor = System.Drawing.Color.DarkMagenta;
			profileu3button.Location = new System.Drawing.Point(54, 0);
			profileu3button.Margin = new Padding(0, 0, 2, 0);
			profileu3button.Name = "profileu3button";
			profileu3button.Size = new System.Drawing.Size(25, 25);
			profileu3button.TabIndex = 28;
			profileu3button.Text = "3";
			profileu3button.UseVisualStyleBackColor = false;
			profileu3button.Click += new EventHandler(profileu3button_Click);
			// 
			// profileu4button
			// 
			profileu4button.AutoSize = true;
			profileu4button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			profileu4button.BackColor = System.Drawing.Color.Gainsboro;
			profileu4button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
			profileu4button.FlatStyle = FlatStyle.Flat;
			profileu4button.ForeColor = System.Drawing.Color.Green;
			profileu4button.Location = new System.Drawing.Point(81, 0);
			profileu4button.Margin = new Padding(0, 0, 2, 0);
			profileu4button.Name = "profileu4button";
			profileu4button.Size = new System.Drawing.Size(25, 25);
			profileu4button.TabIndex = 29;
			profileu4button.Text = "4";
			profileu4button.UseVisualStyleBackColor = false;
			profileu4button.Click += new EventHandler(profileu4button_Click);
			// 
			// profileu5button
			// 
			profileu5button.AutoSize = true;
			profileu5button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			profileu5button.BackColor = System.Drawing.Color.Gainsboro;
			profileu5button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
			profileu5button.FlatStyle = FlatStyle.Flat;
			profileu5button.ForeColor = System.Drawing.Color.DarkGoldenrod;
			profileu5button.Location = new System.Drawing.Point(108, 0);
			profileu5button.Margin = new Padding(0, 0, 2, 0);
			profileu5button.Name = "profileu5button";
			profileu5button.Size = new System.Drawing.Size(25, 25);
			profileu5button.TabIndex = 30;
			profileu5button.Text = "5";
			profileu5button.UseVisualStyleBackColor = false;
			profileu5button.Click += new EventHandler(profileu5button_Click);
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.Controls.Add(profileu1button);
			flowLayoutPanel1.Controls.Add(profileu2button);
			flowLayoutPanel1.Controls.Add(profileu3button);
			flowLayoutPanel1.Controls.Add(profileu4button);
			flowLayoutPanel1.Controls.Add(profileu5button);
			flowLayoutPanel1.Location = new System.Drawing.Point(38, 127);
			flowLayoutPanel1.Margin = new Padding(2);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(552, 25);
			flowLayoutPanel1.TabIndex = 31;
			// 
			// activeProfileTextBox
			// 
			activeProfileTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			activeProfileTextBox.Location = new System.Drawing.Point(39, 157);
			activeProfileTextBox.Name = "activeProfileTextBox";
			activeProfileTextBox.Size = new System.Drawing.Size(551, 21);
			activeProfileTextBox.TabIndex = 32;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = System.Drawing.Color.FloralWhite;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label1.Location = new System.Drawing.Point(34, 97);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(156, 18);
			label1.TabIndex = 33;
			label1.Text = "1. Choose your Profile";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.BackColor = System.Drawing.Color.FloralWhite;
			label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			label2.Location = new System.Drawing.Point(35, 222);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(163, 18);
			label2.TabIndex = 34;
			label2.Text = "2. Register your Hotkey";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.BackColor = System.Drawing.Color.FloralWhite;
			label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			label5.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			label5.Location = new System.Drawing.Point(143, 346);
			label5.Name = "label5";
			label5.Padding = new Padding(5, 0, 0, 0);
			label5.Size = new System.Drawing.Size(237, 13);
			label5.TabIndex = 35;
			label5.Text = "Closing this Window will automatically unregister";
			label5.Click += new EventHandler(label5_Click);
			// 
			// HotkeyForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FloralWhite;
			ClientSize = new System.Drawing.Size(619, 423);
			Controls.Add(label5);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(activeProfileTextBox);
			Controls.Add(flowLayoutPanel1);
			Controls.Add(registertextBox);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(tbHotKey);
			Controls.Add(menuStrip1);
			Controls.Add(btnUnregister);
			Controls.Add(btnRegister);
			MainMenuStrip = menuStrip1;
			Name = "HotkeyForm";
			Text = "VelvoTec Hotkey Solution";
			FormClosing += new FormClosingEventHandler(HotkeyForm_FormClosing);
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
