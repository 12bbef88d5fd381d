/*
 * Bridges an instrument on a serial port and a web service. Text from the port is gathered into
 * complete XML messages and dispatched by the root element name. Hello, status, end and
 * end-of-topic messages get acknowledgement, request or termination replies written back to the
 * port, and observation messages are handed to OBSMessage for upload. Result files (.obx) wait in
 * folders under the common application data path; timers poll their counts and the server's
 * reachability through BackgroundWorkers that pass results back to the UI. The associated-devices
 * grid shows each known serial ID with its registration from the service, and once all are
 * registered, held files are moved to the outbox. State shared across handlers includes the static
 * serialId set by the hello message, the receive buffer, and the outgoing control-id counter.
 */
using System;
using System.Timers;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cobasb101Stub
{
    public partial class frmMain : Form
    {
        //take in messages from instrument via serial port
        //upload messages to server
        //process replies
        //send reply to instrument via serial port

        public static string serialId;
        /// <summary>
        /// Folder paths are filled in by the constructor. Every box path ends in a backslash, so
        /// callers append a bare file name to it.
        /// </summary>
        public static string invalidBox;
        public static string outBox;
        public static string archiveBox;
        public static string errorBox;
        public static string controlBox;
        public static string heldBox;
        /// <summary>
        /// Taken from the process's current directory at start-up, not from the executable's
        /// folder, so it depends on how the program was launched.
        /// </summary>
        public static string MsgTemplates;
        public static string logDir;
        /// <summary>
        /// Unlike the box paths, this one has no trailing backslash, so the file name passed with
        /// it must begin with one.
        /// </summary>
        public static string activationGUIDlocation;

        /// <summary>
        /// Starts empty. frmMain_Shown treats the empty value as "no ID yet" and then reads the ID
        /// from file or asks the service for one. Every web-service call that passes the ID reads
        /// it from here.
        /// </summary>
        public static string applicationGUID = "";

        /// <summary>
        /// Each of the four box workers counts the .obx files in one folder. It sends the count as
        /// the ReportProgress value, so the number reaches a text box through ProgressChanged.
        /// </summary>
        private BackgroundWorker bwOutbox;
        private BackgroundWorker bwInvalid;
        private BackgroundWorker bwErrors;
        private BackgroundWorker bwHeld;
        private BackgroundWorker bwConnectivity;
        private BackgroundWorker bwAssociatedDevices;
        /// <summary>
        /// Stays null until SetUpCOMPortPolling runs after a failed open, and is replaced each time
        /// that method runs.
        /// </summary>
        private BackgroundWorker bwCOMPortChecker;
        private System.Timers.Timer tmrCOMPortChecker;

        /// <summary>
        /// One SerialPort instance is opened, closed and reopened for the life of the form. Its
        /// event handlers are attached once, in frmMain_Shown.
        /// </summary>
        SerialPort comPort = new SerialPort();  //serial port connection variable
        /// <summary>
        /// Snapshot taken when the form is built. Ports that appear later are not added to the
        /// menu, apart from the saved ones that SetCOMandBaudRates adds by name.
        /// </summary>
        string[] ports = SerialPort.GetPortNames();
        int[] brate = { 9600, 14400, 38400, 57600, 115200, 460800, 921600 };

        /// <summary>
        /// Raised by GetNextMsgControlId before use, so the first message sent carries 1. It is
        /// never reset while the form lives.
        /// </summary>
        private int _msgControlId = 0;
        /// <summary>
        /// Set from the count in a DST.R01 message and only written to the log.
        /// </summary>
        private int _observations_waiting = 0;

        /// <summary>
        /// The serial ID that HandleObservations files results under. When it is empty,
        /// HandleObservations falls back to the static serialId from the last hello message.
        /// </summary>
        public string currentSerialId = "";

        /// <summary>
        /// Receive buffer that joins port chunks until a whole message has arrived. It is cleared
        /// after each parse attempt.
        /// </summary>
        private string fullMessage = "";
        private string startTag = "";

        /// <summary>
        /// Checked by the timer handlers before they start workers. While it is true, polling ticks
        /// do nothing.
        /// </summary>
        private bool disableBackgroundWorkers = false;

        OBSMessageSet receivedOBS = new OBSMessageSet();

        /// <summary>
        /// Builds every working folder from the assembly's product and company attributes and
        /// creates any folder that is missing. The static paths must be set before the polling
        /// workers or the upload code use them.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            //make sure invalid/out/archive/control folders exist and create them if they don't

            string sAssemblyProduct;
            string sAssemblyCompany;

            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            // An assembly with no product attribute falls back to a fixed name, so the paths are
            // never built from an empty segment.
            if (attributes.Length == 0)
            {
                sAssemblyProduct = "POCTConnect Stub";
            }
            else
            {
                sAssemblyProduct = ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }

            object[] attributesCompany = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
            if (attributesCompany.Length == 0)
            {
                sAssemblyCompany = "Sample Vendor Ltd";
            }
            else
            {
                sAssemblyCompany = ((System.Reflection.AssemblyCompanyAttribute)attributesCompany[0]).Company;
            }

            // The resulting layout is <CommonApplicationData>\<company>\<product>\Invalid\, and
            // the other boxes sit beside it under the same product folder.
            invalidBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Invalid\\";
            outBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Outbox\\";
            archiveBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Archive\\";
            errorBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Errors\\";
            controlBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\ControlMsgs\\";
            heldBox = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Held\\";
            logDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct + "\\Logs\\";
            activationGUIDlocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + sAssemblyCompany + "\\" + sAssemblyProduct;

            MsgTemplates = System.Environment.CurrentDirectory + "\\MsgTemplates\\";

            // CreateDirectory also creates any missing parent folders, so the first call that runs
            // sets up the company and product folders too.
            if (!Directory.Exists(invalidBox))
            {
                Directory.CreateDirectory(invalidBox);
            }
            if (!Directory.Exists(outBox))
            {
                Directory.CreateDirectory(outBox);
            }
            if (!Directory.Exists(archiveBox))
            {
                Directory.CreateDirectory(archiveBox);
            }
            if (!Directory.Exists(errorBox))
            {
                Directory.CreateDirectory(errorBox);
            }
            if (!Directory.Exists(controlBox))
            {
                Directory.CreateDirectory(controlBox);
            }
            if (!Directory.Exists(heldBox))
            {
                Directory.CreateDirectory(heldBox);
            }
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }


            // Hover help for the box buttons. The help icons get theirs in frmMain_Shown.
            ToolTip ttInvalid = new ToolTip();
            ttInvalid.SetToolTip(butInvalidFolder, "Open Invalid Folder");

            ToolTip ttUpload = new ToolTip();
            ttUpload.SetToolTip(butUpload, "Upload Outbox Observations");

            ToolTip ttErrors = new ToolTip();
            ttErrors.SetToolTip(butErrorFolder, "Open Errors Folder");
        }

        /// <summary>
        /// Gives each LinkLabel one Link covering its whole text, with the base URL from settings
        /// as LinkData. A click anywhere on the label then passes that URL to its LinkClicked
        /// handler.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Create link objects for each LinkLabel.
            LinkLabel.Link linkObject;

            linkObject = new LinkLabel.Link();
            linkObject.LinkData = cobasb101Stub.Properties.Settings.Default.SupportLink;
            // Associate the Link object with the Links collection.
            linkSupport.Links.Add(linkObject);
            // Set the length to the Text's length.
            linkObject.Length = linkSupport.Text.Length;

            linkObject = new LinkLabel.Link();
            linkObject.LinkData = cobasb101Stub.Properties.Settings.Default.ClearingHouseLink;
            // Associate the Link object with the Links collection.
            linkClearingHouse.Links.Add(linkObject);
            // Set the length to the Text's length.
            linkObject.Length = linkClearingHouse.Text.Length;
        }

        /// <summary>
        /// The last 5 characters of the application GUID are shown as the Seat ID, or the whole
        /// GUID when it is shorter.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // A missing or unreadable file is ignored and the ID stays empty. A file that
                // exists but is empty also leads to the fetch below.
                applicationGUID = File.ReadAllText(activationGUIDlocation + "\\application_guid.txt");
            }
            catch
            {}

            //if the guid is still blank we need to create a new one
            if (applicationGUID == "")
            {
                try
                {
                    // A fresh ID is saved only after the service call returns, so a failed call
                    // leaves no file behind.
                    applicationGUID = GetApplicationGUID();
                    ApplicationGUID_ToFile(activationGUIDlocation, "\\application_guid.txt", applicationGUID);
                }
                catch (Exception ex)
                {
                    // The start goes on without an ID. Nothing is saved, so the next start asks again.
                    WriteLogMessage("Error getting the Application ID from the server. " + ex.Message, 3);
                }
            }

            // For example, an ID of "abcdef1234" (10 characters) gives Substring(5) = "f1234". A
            // 3-character ID gives Max(0, -2) = 0, so the whole ID is shown.
            txtActivationGUID.Text = applicationGUID.Substring(Math.Max(0, applicationGUID.Length - 5));

            WriteLogMessage("Application ID is " + applicationGUID, 1);

            // Runs before COMOpen so the port menu is built and a default baud rate is in settings
            // before any open attempt.
            SetCOMandBaudRates();

            // Attached once here. Later COMOpen and COMClose calls reuse the same port object, so
            // the handlers are not added twice.
            comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);
            comPort.ErrorReceived += new SerialErrorReceivedEventHandler(comPort_ErrorReceived);

            // Set before the first COMOpen call below, because SerialPort rejects buffer-size
            // changes while the port is open.
            comPort.ReadBufferSize = 8192;
            comPort.WriteBufferSize = 4096;

            ToolTip ttHeld = new ToolTip();
            ttHeld.SetToolTip(picHeldHelp, "Held, results that have no active association between the seat and the device.\nMessages will be held until after the association has been established before uploading to server.");

            ToolTip ttErrors = new ToolTip();
            ttErrors.SetToolTip(picErrorsHelp, "Errored, results that had errors occur during upload.");

            ToolTip ttInvalids = new ToolTip();
            ttInvalids.SetToolTip(picInvalidHelp, "Invalid, results for patients with invalid or no identifer.");

            // "Unknown" is what SetCOMandBaudRates writes when the machine reports no ports, so no
            // open is tried then.
            if (cobasb101Stub.Properties.Settings.Default.ComPort != "Unknown")
            {
                WriteLogMessage("Awaiting COM Port connection...", 1);
                COMOpen();
            }

            // Both polling loops start whether or not the port opened, so the box counts and
            // server status stay current without a device.
            SetUpBoxPolling();
            SetUpConnectivityPolling();

            // Lets the form finish painting before the blocking web-service calls in
            // UpdateAssociations and CheckForUpdates.
            Application.DoEvents();

            // May move held files to the outbox when every listed device turns out to be
            // registered.
            UpdateAssociations(true);
            CheckForUpdates();
        }

        /// <summary>
        /// Builds the COM Port menu from the ports found at start-up and ticks the saved port. A
        /// saved port that is not present, or a last-used port from an earlier hello, is added as
        /// an extra item so the user can still see and pick it.
        /// </summary>
        private void SetCOMandBaudRates()
        {
            ToolStripMenuItem[] menuItems = new ToolStripMenuItem[ports.Length];

            for (int i = 0; i < menuItems.Length; i++)
            {
                menuItems[i] = new ToolStripMenuItem();
                menuItems[i].Text = ports[i].ToString();
                menuItems[i].Click += new EventHandler(PortsMenuItemClickHandler);
            }
            comPortToolStripMenuItem.DropDownItems.AddRange(menuItems);

            // Auto-select baud rate and COM port
            if (cobasb101Stub.Properties.Settings.Default.BaudRate == "") cobasb101Stub.Properties.Settings.Default.BaudRate = "9600";

            // With no ports at all, the menu stays empty and the saved port is replaced with
            // "Unknown" below.
            if (ports.Length > 0)
            {
                bool comFound = false;
                bool lastComFound = false;
                foreach (ToolStripItem i in comPortToolStripMenuItem.DropDownItems)
                {
                    if (i.Text == cobasb101Stub.Properties.Settings.Default.ComPort)
                    {
                        comFound = true;
                        (i as ToolStripMenuItem).Checked = true;
                    }

                    if (i.Text == cobasb101Stub.Properties.Settings.Default.LastCOMPort)
                    {
                        lastComFound = true;
                    }
                }
                // The saved port is not in the live list, for example a USB adapter that is
                // unplugged. It is still added and ticked so the selection is visible. An empty
                // setting adds nothing.
                if (!comFound)
                {
                    if (cobasb101Stub.Properties.Settings.Default.ComPort.Length > 0)
                    {
                        ToolStripMenuItem dynMenu = new ToolStripMenuItem();
                        dynMenu.Text = cobasb101Stub.Properties.Settings.Default.ComPort;
                        dynMenu.Click += new EventHandler(PortsMenuItemClickHandler);
                        comPortToolStripMenuItem.DropDownItems.Add(dynMenu);
                        (comPortToolStripMenuItem.DropDownItems[comPortToolStripMenuItem.DropDownItems.Count - 1] as ToolStripMenuItem).Checked = true;
                    }
                }

                if (!lastComFound)
                {
                    // Example: ComPort "COM3", LastCOMPort "COM5", live ports {COM1}. COM3 is
                    // added and ticked above; then COM5 is added, every tick is cleared, and COM5
                    // alone is ticked. A last port equal to the saved port is skipped, so it is
                    // not listed twice.
                    if (cobasb101Stub.Properties.Settings.Default.LastCOMPort != cobasb101Stub.Properties.Settings.Default.ComPort)
                    {
                        if (cobasb101Stub.Properties.Settings.Default.LastCOMPort.Length > 0)
                        {
                            ToolStripMenuItem dynMenu = new ToolStripMenuItem();
                            dynMenu.Text = cobasb101Stub.Properties.Settings.Default.LastCOMPort;
                            dynMenu.Click += new EventHandler(PortsMenuItemClickHandler);
                            comPortToolStripMenuItem.DropDownItems.Add(dynMenu);

                            foreach (ToolStripMenuItem i in comPortToolStripMenuItem.DropDownItems)
                                i.Checked = false;

                            (comPortToolStripMenuItem.DropDownItems[comPortToolStripMenuItem.DropDownItems.Count - 1] as ToolStripMenuItem).Checked = true;
                            // COMOpen later sets PortName again from the ComPort setting before it
                            // opens the port.
                            comPort.PortName = cobasb101Stub.Properties.Settings.Default.LastCOMPort;
                        }
                    }
                }

                // Saves the baud-rate default, so a first run stores "9600".
                cobasb101Stub.Properties.Settings.Default.Save();

                WriteLogMessage("COM Port set to " + cobasb101Stub.Properties.Settings.Default.BaudRate + " Baud on " + cobasb101Stub.Properties.Settings.Default.ComPort + ".", 1);
            }
            else
            {
                // frmMain_Shown checks for this value straight after this method returns and skips
                // COMOpen.
                cobasb101Stub.Properties.Settings.Default.ComPort = "Unknown";
                WriteLogMessage("Error: No COM ports available.", 3, true);
            }
        }

        /// <summary>
        /// Asks the service whether a newer version exists. Any answer other than "-1" opens the
        /// updates dialog modally. Any exception, such as the server being unreachable, is
        /// swallowed so start-up goes on.
        /// </summary>
        private void CheckForUpdates()
        {
            try
            {
                cobasb101Stub.Webservice.Cobasb101Client webService = new cobasb101Stub.Webservice.Cobasb101Client();

                // Sends the running assembly's full four-part version together with the
                // application ID.
                if (webService.CheckUpdateAvailable2(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), applicationGUID) != "-1")
                {
                    Cobasb101Stub.Forms.Updates frmUpdates = new Cobasb101Stub.Forms.Updates();
                    frmUpdates.ShowDialog(this);
                }
            }
            catch
            {
                //do nothing - it's ok!
            }
        }

        /// <summary>
        /// Appends each chunk read from the port to the received box, followed by a dashed
        /// separator, and scrolls to the end.
        /// </summary>
        private void DisplayText(string text)
        {
            txtReceived.AppendText(text + Environment.NewLine +
                "-----------------------------" + Environment.NewLine);

            txtReceived.ScrollToCaret();
        }

        private void butConnect_Click_1(object sender, EventArgs e)
        {
            COMOpen();
        }

        /// <summary>
        /// Opens the port with the name and baud rate held in settings. When opening fails, it
        /// starts the 30-second retry worker. When the port is open, whether just now or already,
        /// it updates the status text and menu and switches the retry worker off.
        /// </summary>
        private void COMOpen()
        {
            WriteLogMessage("Connecting to " + cobasb101Stub.Properties.Settings.Default.ComPort + "...", 1);

            if (comPort.IsOpen == false)
            {
                try
                {
                    // Name and baud both come from settings. A non-numeric baud makes int.Parse
                    // throw, and that is handled by the same catch as a failed Open.
                    comPort.PortName = cobasb101Stub.Properties.Settings.Default.ComPort;
                    comPort.BaudRate = int.Parse(cobasb101Stub.Properties.Settings.Default.BaudRate);
                    comPort.Open();
                }
                catch (Exception ex)
                {
                    WriteLogMessage("Error connecting to port. " + ex.Message + "Please connect and turn on your device.", 3, false);
                    // SetUpCOMPortPolling replaces the worker field, so the next line starts the
                    // new worker at once. After that, its timer repeats the attempt every 30
                    // seconds.
                    SetUpCOMPortPolling();
                    bwCOMPortChecker.RunWorkerAsync();
                }
            }

            // Also true when the port was already open before the call, so calling again only
            // refreshes the status text and menu state.
            if (comPort.IsOpen)
            {
                toolStripStatusLabel1.Text = "Connected to COM Port";
                connecttoCOMToolStripMenuItem.Enabled = false;
                disconnectFromCOMToolStripMenuItem.Enabled = true;

                WriteLogMessage("Connected.", 1);
                WriteLogMessage("Awaiting HELLO message from device...", 1);

                // Only clears the worker's flag. The retry timer keeps firing, but each run then
                // skips the open.
                StopCOMPortChecker();
            }
        }

        private void COMClose()
        {
            // Closing a port that is already closed is skipped, so the status text and log show
            // only real disconnects.
            if (comPort.IsOpen)
            {
                comPort.Close();
                toolStripStatusLabel1.Text = "Disconnected from COM Port";
                connecttoCOMToolStripMenuItem.Enabled = true;
                disconnectFromCOMToolStripMenuItem.Enabled = false;
                WriteLogMessage("Disconnected from COM port.", 1);
            }
        }

        private void Form1_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (comPort.IsOpen)
            {
                comPort.Close();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // This button is hidden in the layout. When the port is open, it writes the raw text
            // of the hidden sent box to the port.
            if (comPort.IsOpen == false)
            {
                MessageBox.Show("COM Port Error");
            }

            else
                comPort.Write(txtSent.Text);
        }

        private void butClearProccessed_Click(object sender, EventArgs e)
        {
            txtProcessed.Clear();
        }

        private void butClearLog_Click(object sender, EventArgs e)
        {
            txtLog.Clear();
        }

        private void linkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Display the appropriate link based on the value of the 
            // LinkData property of the Link object.
            System.Diagnostics.Process.Start(e.Link.LinkData as string);
        }

        /// <summary>
        /// Appends a registrations query to the base URL stored in LinkData. Example: serialId "X1"
        /// and ID "G" give "index.cfm?event=registrations&amp;serialid=X1&amp;applicationGUID=G". A
        /// null or empty value leaves its parameter out.
        /// </summary>
        private void linkClearingHouse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Display the appropriate link based on the value of the 
            // LinkData property of the Link object.
            string RedirectURL = "index.cfm?event=registrations";

            if (serialId != null)
                if (serialId.Length > 0)
                {
                    RedirectURL = RedirectURL + "&serialid=" + serialId;
                }

            if (applicationGUID != null)
                if (applicationGUID.Length > 0)
                {
                    RedirectURL = RedirectURL + "&applicationGUID=" + applicationGUID;
                }

            System.Diagnostics.Process.Start(e.Link.LinkData.ToString() + RedirectURL);
        }

        // Standard event for COM port menu strings
        private void PortsMenuItemClickHandler(object sender, EventArgs e)
        {
            // Saves the chosen port as the new ComPort setting and moves the tick to it, then
            // reconnects.
            ToolStripMenuItem clickedMenu = (ToolStripMenuItem)sender;
            cobasb101Stub.Properties.Settings.Default.ComPort = clickedMenu.Text;
            cobasb101Stub.Properties.Settings.Default.Save();

            foreach (ToolStripMenuItem i in comPortToolStripMenuItem.DropDownItems)
                i.Checked = false;

            clickedMenu.Checked = true;

            // Close, then DoEvents, then open, so the old port is released and the UI is updated
            // before the new port is tried.
            COMClose();
            Application.DoEvents();
            COMOpen();
        }

        private void connecttoCOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            COMOpen();
        }

        private void disconnectFromCOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            COMClose();
        }

        private void butInvalidFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(invalidBox);
        }

        private void butErrorFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(errorBox);
        }

        private void butHeldFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(heldBox);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cobasb101Stub.Forms.AboutBox1 aboutForm = new Cobasb101Stub.Forms.AboutBox1();
            aboutForm.ShowDialog(this);
        }

        private void cToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cobasb101Stub.Forms.Updates frmUpdates = new Cobasb101Stub.Forms.Updates();
            frmUpdates.ShowDialog(this);
        }

        private void butUpload_Click(object sender, EventArgs e)
        {
            UploadOutBoxFiles();
        }

        private void butRefreshAssociations_Click(object sender, EventArgs e)
        {
            UpdateAssociations(true);
        }

        private void forceUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UploadOutBoxFiles();
        }

        /// <summary>
        /// Column 3 is the link column, the fourth after SerialID, Registered To and EDI. RowIndex
        /// is -1 for the header, so header clicks are ignored. Cell 0 holds the row's serial ID,
        /// which is put into the registration URL.
        /// </summary>
        private void gridAssociatedDevices_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                string RedirectURL = "index.cfm?event=registrations";

                //switch the serial id to the one just clicked on
                RedirectURL = RedirectURL + "&serialid=" + gridAssociatedDevices.Rows[e.RowIndex].Cells[0].Value;

                if (applicationGUID != null)
                    if (applicationGUID.Length > 0)
                    {
                        RedirectURL = RedirectURL + "&applicationGUID=" + applicationGUID;
                    }

                System.Diagnostics.Process.Start(cobasb101Stub.Properties.Settings.Default.ClearingHouseLink + RedirectURL);
            }
        }


        private void butHeldToOut_Click(object sender, EventArgs e)
        {
            MoveHeldToOutbox(true);
        }


        private void forceUploadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            UploadOutBoxFiles();
        }

        private void moveHeldToOutBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveHeldToOutbox(true);
        }

        /// <summary>
        /// Runs on a thread-pool thread, because the timer has no synchronizing object.
        /// RunWorkerAsync throws when a worker is still busy or the field is null. The shared catch
        /// then skips the rest of that tick's starts, so the COM checker goes last, where its null
        /// field before any failed open does not block the four box counts.
        /// </summary>
        private void BoxCountOnTimedEvent(Object source, ElapsedEventArgs e)
        {
            if (disableBackgroundWorkers == false)
            {
                try
                {
                    bwOutbox.RunWorkerAsync();
                    bwInvalid.RunWorkerAsync();
                    bwErrors.RunWorkerAsync();
                    bwHeld.RunWorkerAsync();
                    bwCOMPortChecker.RunWorkerAsync();
                }
                catch { }
            }
        }

        /// <summary>
        /// Creates a 5-second timer and the four folder-count workers, and runs each worker once
        /// straight away so the counts show before the first tick. The timer is only held by this
        /// local variable and its Elapsed subscription.
        /// </summary>
        private void SetUpBoxPolling()
        {
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Interval = 5000;
            aTimer.Enabled = true;
            aTimer.Elapsed += new ElapsedEventHandler(BoxCountOnTimedEvent);

            bwOutbox = new BackgroundWorker();
            bwOutbox.WorkerReportsProgress = true;
            bwOutbox.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    // Only the *.obx pattern is counted. Other files in the folder do not affect
                    // the number shown.
                    int outBoxCount = Directory.GetFiles(outBox, "*.obx").Length;
                    b.ReportProgress(outBoxCount);
                });
            bwOutbox.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    // A worker started from a timer tick has no UI synchronization context, so
                    // this handler can run off the UI thread. SetOutboxText therefore marshals to
                    // the UI thread itself.
                    SetOutboxText(args.ProgressPercentage.ToString());
                });
            bwOutbox.RunWorkerAsync();

            bwInvalid = new BackgroundWorker();
            bwInvalid.WorkerReportsProgress = true;
            bwInvalid.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    int invalidBoxCount = Directory.GetFiles(invalidBox, "*.obx").Length;
                    b.ReportProgress(invalidBoxCount);
                });
            bwInvalid.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    SetInvalidsText(args.ProgressPercentage.ToString());
                });
            bwInvalid.RunWorkerAsync();

            bwErrors = new BackgroundWorker();
            bwErrors.WorkerReportsProgress = true;
            bwErrors.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    int errorBoxCount = Directory.GetFiles(errorBox, "*.obx").Length;
                    b.ReportProgress(errorBoxCount);
                });
            bwErrors.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    SetErrorsText(args.ProgressPercentage.ToString());
                });
            bwErrors.RunWorkerAsync();

            bwHeld = new BackgroundWorker();
            bwHeld.WorkerReportsProgress = true;
            bwHeld.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    int heldBoxCount = Directory.GetFiles(heldBox, "*.obx").Length;
                    b.ReportProgress(heldBoxCount);
                });
            bwHeld.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    SetHeldText(args.ProgressPercentage.ToString());
                });
            bwHeld.RunWorkerAsync();
        }

        public delegate void SetOutboxTextCallback(string text);
        /// <summary>
        /// Standard marshalling: called off the UI thread, it re-invokes itself through Invoke and
        /// waits; on the UI thread, it sets the text. The other Set*Text methods follow the same
        /// pattern.
        /// </summary>
        private void SetOutboxText(string text)
        {
            if (txtOutboxCount.InvokeRequired)
            {
                SetOutboxTextCallback d = new SetOutboxTextCallback(SetOutboxText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                txtOutboxCount.Text = text;
            }
        }

        public delegate void SetInvalidsTextCallback(string text);
        private void SetInvalidsText(string text)
        {
            // Tests the outbox box rather than its own box. Every control here belongs to the same
            // UI thread, so the result is the same.
            if (txtOutboxCount.InvokeRequired)
            {
                SetInvalidsTextCallback d = new SetInvalidsTextCallback(SetInvalidsText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                txtInvalidCount.Text = text;
            }
        }

        public delegate void SetErrorsTextCallback(string text);
        private void SetErrorsText(string text)
        {
            if (txtOutboxCount.InvokeRequired)
            {
                SetErrorsTextCallback d = new SetErrorsTextCallback(SetErrorsText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                txtErrorCount.Text = text;
            }
        }

        public delegate void SetHeldTextCallback(string text);
        private void SetHeldText(string text)
        {
            if (txtHeldCount.InvokeRequired)
            {
                SetHeldTextCallback d = new SetHeldTextCallback(SetHeldText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                txtHeldCount.Text = text;
            }
        }

        public delegate void SetAssocatedDevicesCallback(int allRegistered);

        /// <summary>
        /// Starts a server ping every 30 seconds unless background work is disabled. The start is
        /// not wrapped in a try, unlike the box poll.
        /// </summary>
        private void ConnectivityOnTimedEvent(Object source, ElapsedEventArgs e)
        {
            if (disableBackgroundWorkers == false)
            {
                bwConnectivity.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Pings the service on a worker and uses the number returned as the progress value.
        /// Nonzero means online. An exception in DoWork ends the run without reporting, so the
        /// indicator keeps its last state.
        /// </summary>
        private void SetUpConnectivityPolling()
        {
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Interval = 30000;
            aTimer.Enabled = true;
            aTimer.Elapsed += new ElapsedEventHandler(ConnectivityOnTimedEvent);

            bwConnectivity = new BackgroundWorker();
            bwConnectivity.WorkerReportsProgress = true;
            bwConnectivity.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;


                    cobasb101Stub.Webservice.Cobasb101Client connectivity = new cobasb101Stub.Webservice.Cobasb101Client();
                    // For example, a reply of 1 reports online and 0 reports offline. A reply that
                    // is not an integer makes int.Parse throw inside the worker.
                    int onlineServer = int.Parse(connectivity.Ping().ToString());

                    b.ReportProgress(onlineServer);
                });
            bwConnectivity.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    SetConnectivityStatus(args.ProgressPercentage);
                });
            bwConnectivity.RunWorkerAsync();
        }

        public delegate void SetConnectivityStatusCallback(int online);
        private void SetConnectivityStatus(int online)
        {
            if (imgOnline.InvokeRequired)
            {
                SetConnectivityStatusCallback d = new SetConnectivityStatusCallback(SetConnectivityStatus);
                this.Invoke(d, new object[] { online });
            }
            else
            {
                // Convert.ToBoolean(int) is true for any nonzero value. imgOffline sits at the
                // same spot below imgOnline in the z-order, so hiding imgOnline shows the offline
                // picture. Manual upload is only enabled while the server is online.
                imgOnline.Visible = Convert.ToBoolean(online);
                butUpload.Enabled = Convert.ToBoolean(online);
            }
        }

        public delegate void SetCOMPortCallback(int nowOpen);
        /// <summary>
        /// Runs COMOpen on the UI thread when the retry worker reports the port open. COMOpen on an
        /// open port just refreshes the labels and stops the checker.
        /// </summary>
        private void SetCOMPortStatus(int nowOpen)
        {
            if (imgOnline.InvokeRequired)
            {
                SetCOMPortCallback d = new SetCOMPortCallback(SetCOMPortStatus);
                this.Invoke(d, new object[] { nowOpen });
            }
            else
            {
                if (nowOpen > 0)
                {
                    COMOpen();
                }
            }
        }

        private void COMPortOnTimedEvent(Object source, ElapsedEventArgs e)
        {
            bwCOMPortChecker.RunWorkerAsync();
        }

        /// <summary>
        /// Clearing WorkerReportsProgress is the checker's off switch. DoWork reads this flag
        /// before each attempt.
        /// </summary>
        private void StopCOMPortChecker()
        {
            if (bwCOMPortChecker != null)
            {
                bwCOMPortChecker.WorkerReportsProgress = false;
            }
        }

        /// <summary>
        /// Every call creates a new timer and a new worker and replaces the fields. The previous
        /// timer is disposed, so only one keeps firing.
        /// </summary>
        private void SetUpCOMPortPolling()
        {
            if (tmrCOMPortChecker != null)
            {
                tmrCOMPortChecker.Dispose();
            }
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Interval = 30000;
            aTimer.Enabled = true;
            aTimer.Elapsed += new ElapsedEventHandler(COMPortOnTimedEvent);
            tmrCOMPortChecker = aTimer;

            // DoWork reads the field, not its own sender, so a run always checks the flag of the
            // newest worker.
            bwCOMPortChecker = new BackgroundWorker();
            bwCOMPortChecker.WorkerReportsProgress = true;
            bwCOMPortChecker.DoWork += new DoWorkEventHandler(
                delegate(object o, DoWorkEventArgs args)
                {
                    BackgroundWorker b = o as BackgroundWorker;

                    if (bwCOMPortChecker.WorkerReportsProgress == true)
                    {
                        try
                        {
                            // Uses whatever PortName and BaudRate COMOpen last set. Failures are
                            // ignored, and the result is judged only by IsOpen.
                            comPort.Open();
                        }
                        catch (Exception) {
                        }
                        
                        // Reports 1 when the port is open and 0 otherwise. SetCOMPortStatus calls
                        // COMOpen only for 1.
                        b.ReportProgress(Convert.ToInt16(comPort.IsOpen));
                    }
                });
            bwCOMPortChecker.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args)
                {
                    SetCOMPortStatus(args.ProgressPercentage);
                });
        }
        
        public delegate void ReceivedMessageHandler(string receivedData); // This delegate enables asynchronous calls for handling received data on the UI thread
        /// <summary>
        /// Raised on a serial-port thread. ReadExisting returns only what is buffered so far, which
        /// may be part of a message. BeginInvoke queues the text to the UI thread in arrival order
        /// without blocking the port thread.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string rData;
            rData = comPort.ReadExisting();

            this.BeginInvoke(new ReceivedMessageHandler(ParseReceivedMessage), new object[] { rData });
        }

        /// <summary>
        /// Adds a chunk to the buffer. Once a whole message has arrived, it parses the message,
        /// replies or uploads according to the root element, and then empties the buffer.
        /// </summary>
        private void ParseReceivedMessage(string receivedData)
        {
            XmlDocument xmlDoc = new XmlDocument();

            fullMessage += receivedData;
            // startTag keeps the name of the buffer's first element. Chunks are only appended until
            // that element's end tag has arrived, however the port split the message, and then the
            // buffer is parsed. A buffer with no '<' at all is parsed at once.
            if (startTag == "")
                startTag = Regex.Match(fullMessage, "<([A-Za-z_][^\\s/<>]*)[\\s/>]").Groups[1].Value;
            if (!fullMessage.Contains("<") || (startTag != "" && fullMessage.Contains("</" + startTag + ">")))
            {
                startTag = "";

                //try and parse the message
                try
                {
                    // After a parse failure, xmlDoc has no root element, so the dispatch below
                    // throws and is logged again. The buffer is still cleared.
                    xmlDoc.LoadXml(fullMessage);
                }
                catch (Exception e)
                {
                    WriteErrorLog("Error parsing message from device", e, fullMessage);
                    WriteLogMessage("Invalid message structure received from device. " + e.Message, 3, false);
                }

                try
                {
                    if (xmlDoc.DocumentElement.Name == "HEL.R01")
                    {
                        WriteLogMessage("Hello message received.", 2);
                        // The control ID of the received message is passed to the reply builder
                        // with a fresh outgoing ID, so the device can match the reply to its
                        // message.
                        int control_id = int.Parse(xmlDoc.SelectSingleNode("//HDR.control_id/@V").Value);
                        serialId = xmlDoc.SelectSingleNode("//DEV.serial_id /@V").Value;
                        //set this as the last device id used in case the boot device id wasn't set
                        cobasb101Stub.Properties.Settings.Default.LastDeviceId = serialId;
                        cobasb101Stub.Properties.Settings.Default.LastCOMPort = comPort.PortName;
                        cobasb101Stub.Properties.Settings.Default.Save();

                        // Makes a blocking web-service call on the UI thread to look up the
                        // device's registration for the grid.
                        AddAssociatedDevice(serialId);

                        WriteLogMessage("Device Serial ID is " + serialId + ".", 2);

                        SendAcknowledgement(xmlDoc, control_id);
                    }
                    else if (xmlDoc.DocumentElement.Name == "DST.R01")
                    {
                        WriteLogMessage("Device Status message received.", 2);
                        int control_id = int.Parse(xmlDoc.SelectSingleNode("//HDR.control_id/@V").Value);
                        _observations_waiting = int.Parse(xmlDoc.SelectSingleNode("//DST.new_observations_qty/@V").Value);
                        WriteLogMessage("New pending results available on device: " + _observations_waiting + ".", 2);
                        // The acknowledgement goes first, then a "ROBS" request asks the device to
                        // send its pending observations. Each write is followed by a one-second
                        // pause.
                        SendAcknowledgement(xmlDoc, control_id);
                        SendRequest(xmlDoc, control_id, "ROBS");
                    }
                    else if (xmlDoc.DocumentElement.Name.StartsWith("OBS.R"))
                    {
                        WriteLogMessage("Observations message received.", 2);
                        int control_id = int.Parse(xmlDoc.SelectSingleNode("//HDR.control_id/@V").Value);
                        // The acknowledgement is sent only when HandleObservations returns true.
                        // When a result could not be written anywhere, or processing threw, no
                        // acknowledgement is sent.
                        if (HandleObservations(xmlDoc) == true)
                        {
                            SendAcknowledgement(xmlDoc, control_id);
                        }
                    }
                    else if (xmlDoc.DocumentElement.Name == "END.R01")
                    {
                        WriteLogMessage("End message received.", 2);
                        int control_id = int.Parse(xmlDoc.SelectSingleNode("//HDR.control_id/@V").Value);
                        // END.R01 and EOT.R01 get the same termination reply.
                        SendTermination(xmlDoc, control_id);
                    }
                    else if (xmlDoc.DocumentElement.Name == "EOT.R01")
                    {
                        WriteLogMessage("End of Topic received.", 2);
                        int control_id = int.Parse(xmlDoc.SelectSingleNode("//HDR.control_id/@V").Value);
                        SendTermination(xmlDoc, control_id);
                    }
                    else if (xmlDoc.DocumentElement.Name == "ACK.R01")
                    {
                        WriteLogMessage("Acknowledgement message received.", 2);
                        //do nothing
                    }
                    else if (xmlDoc.DocumentElement.Name == "ESC.R01")
                    {
                        WriteLogMessage("Escape message receieved.", 2);
                        cobasb101Stub.Webservice.Cobasb101Client webservice = new cobasb101Stub.Webservice.Cobasb101Client();
                        try
                        {
                            // Sends the whole raw escape message to the service. A failure there
                            // is ignored.
                            webservice.logEscMessage(serialId, applicationGUID, fullMessage);
                        }
                        catch { 
                            //do nothing - it's ok!
                        
                        }
                    }
                    else
                    {
                        WriteLogMessage("Unknown message type received.", 3);
                    }
                }
                catch (Exception e)
                {
                    WriteErrorLog("ParseReceivedMessage", e, fullMessage);
                    WriteLogMessage("Error interpreting message received from device. " + e.Message, 3, false);
                }

                // Cleared whatever the outcome, so a bad message does not corrupt the next one.
                fullMessage = "";
            }
            // Every chunk is echoed as it arrives, complete or not.
            DisplayText(receivedData);
        }

        /// <summary>
        /// Builds an acknowledgement from a fresh control ID and the received one, echoes it to the
        /// sent box, and writes it to the port. The one-second sleep runs on the UI thread, so a
        /// DST.R01 reply of acknowledgement plus request holds the UI for about two seconds.
        /// </summary>
        private void SendAcknowledgement(XmlDocument receivedMessage, int controlId)
        {
            string ackTemplate;
            AckResponseMessage ackMessage = new AckResponseMessage();
            ackTemplate = ackMessage.GenerateMessage(GetNextMsgControlId(), controlId);
            txtSent.AppendText(ackTemplate +
                    Environment.NewLine +
                    "--------------------------" +
                    Environment.NewLine);
            WriteLogMessage("Sending Acknowledgement...", 2);
            comPort.Write(ackTemplate);
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Same steps as SendAcknowledgement, with a request code added to the message, for example
        /// "ROBS".
        /// </summary>
        private void SendRequest(XmlDocument receivedMessage, int controlId, string requestCode)
        {
            string requestTemplate;
            RequestResponseMessage requestMessage = new RequestResponseMessage();
            requestTemplate = requestMessage.GenerateMessage(GetNextMsgControlId(), controlId, requestCode);
            txtSent.AppendText(requestTemplate +
                    Environment.NewLine +
                    "--------------------------" +
                    Environment.NewLine);
            WriteLogMessage("Sending Request (" + requestCode + ")...", 2);
            comPort.Write(requestTemplate);
            System.Threading.Thread.Sleep(1000);
        }

        private void SendTermination(XmlDocument receivedMessage, int controlId)
        {
            string trmTemplate;
            TrmResponseMessage termMessage = new TrmResponseMessage();
            trmTemplate = termMessage.GenerateMessage(GetNextMsgControlId(), controlId);
            txtSent.AppendText(trmTemplate +
                    Environment.NewLine +
                    "--------------------------" +
                    Environment.NewLine);
            WriteLogMessage("Sending Termination...", 2);
            comPort.Write(trmTemplate);
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Raised on a serial-port thread, and shows a message box from that thread for each port
        /// error.
        /// </summary>
        private void comPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            MessageBox.Show("Error: " + e.EventType.ToString());
        }

        /// <summary>
        /// Tries each outbox file in turn. A file whose name splits into more than four underscore
        /// parts is reported as already uploaded and left where it is. Example: "a_b_c_d.obx" (4
        /// parts) is uploaded; "a_b_c_d_e.obx" (5 parts) is skipped.
        /// </summary>
        private void UploadOutBoxFiles()
        {
            string[] obxFiles = Directory.GetFiles(outBox, "*.obx");

            if (obxFiles.Length == 0)
            {
                MessageBox.Show("There are no pending records for upload in the Out Box.", "Upload", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                foreach (string obxFile in obxFiles)
                {
                    try
                    {
                        string fileContents = File.ReadAllText(obxFile);

                        string[] strPath;
                        string OBXfile;
                        String serialId;
                        // Splits on both slash kinds to get the bare file name for the underscore
                        // check and the log.
                        strPath = obxFile.Split('/', '\\');
                        OBXfile = strPath[strPath.Length - 1];
                        serialId = Cobasb101Stub.BusinessObjects.Utils.GetSerialIdFromFilenamePath(obxFile);
            
                        if (OBXfile.Split('_').Length > 4)
                        {
                            WriteLogMessage("Error Uploading Outbox File '" + OBXfile + "' : This record appears to have already been uploaded.", 3);
                        }
                        else
                        {
                            XmlDocument xmlFileContents = new XmlDocument();
                            xmlFileContents.LoadXml(fileContents);
                            // The file is deleted only when HandleObservations returns true. Otherwise
                            // it stays in the outbox for a later upload.
                            if (HandleObservations(xmlFileContents, serialId))
                                File.Delete(obxFile);
                        }
                    }
                    catch (Exception err)
                    {
                        // The error for one file is logged and shown, and the loop goes on to the
                        // next file.
                        WriteLogMessage("Error Uploading Outbox File: " + err.Message, 3, true);
                        WriteErrorLog("UploadOutBoxFiles", err, "");
                    }
                }
            }
        }

        /// <summary>
        /// First refreshes the associations, which may move held files into the outbox. It then
        /// processes the document under currentSerialId, or under serialId when that is empty. It
        /// returns false only when a response could not be written or an exception escapes; errors
        /// whose results were written still return true.
        /// </summary>
        private bool HandleObservations(XmlDocument xmlOBS)
        {
            UpdateAssociations(true);
            if (currentSerialId == "")
            {
                currentSerialId = serialId;
            }
            try
            {
                WriteLogMessage("Processing OBS message...", 2);

                AddAssociatedDevice(currentSerialId);
                
                OBSMessage obsMessage = new OBSMessage(xmlOBS, currentSerialId);
                // One UploadResponse per observation. Example: three responses, one with
                // errorOccured, isWritten true and submissions_id -1. That gives err = true,
                // invalidCount = 1 and writeFailed = false, so the method returns true.
                List<Cobasb101Stub.BusinessObjects.UploadResponse> log = obsMessage.ProcessObservations();
                Boolean err = false;
                int invalidCount = 0;
                bool writeFailed = false;
                foreach (Cobasb101Stub.BusinessObjects.UploadResponse l in log)
                {
                    if (l.errorOccured)
                    {
                        WriteLogMessage("An error occurred. " + l.errorDetails, 3);
                        err = true;
                        if (!l.isWritten)
                        {
                            writeFailed = true;
                        }
                        // A submissions_id of -1 on an errored response is counted as an
                        // invalid-patient result for the log line below.
                        if (l.submissions_id == -1)
                        {
                            invalidCount++;
                        }
                    }

                }
                WriteProcessLog(log);
                // Reset so the next port message falls back to the hello serial again.
                currentSerialId = "";
                WriteLogMessage("Finished processing OBS message. " + log.Count + " observations in total.", 2);
                if (invalidCount > 0)
                {
                    WriteLogMessage("Found " + invalidCount + " results without required/valid NHIs - Moved to 'Invalid Box'.", 2);
                }
            
                if (err == true)
                {
                    
                    WriteLogMessage("An error occurred during upload to the server.", 3);
                    if (writeFailed == true)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    WriteProcessLog("Done", Color.Green);
                    WriteLogMessage("Upload complete.", 2, false);

                    return true;
                }
            }
            catch (Exception e)
            {
                WriteLogMessage("Error: " + e.Message, 3, true);
                WriteErrorLog("HandleObservations", e, "");
              
                return false;
            }
        }

        /// <summary>
        /// Sets the serial for one call, used by outbox uploads whose serial comes from the file
        /// name, and clears it afterwards. Note that the inner method clears it too.
        /// </summary>
        private bool HandleObservations(XmlDocument xmlOBS, String serialId)
        {
            currentSerialId = serialId;
            bool res = HandleObservations(xmlOBS);
            currentSerialId = "";
            return res;
        }

        /// <summary>
        /// Writes the ID to dir + filename, creating the folder when needed. The filename must
        /// begin with a backslash, for example "\\application_guid.txt", because the folder path
        /// has none.
        /// </summary>
        public void ApplicationGUID_ToFile(string dir, string filename, string applicationGUID)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            File.WriteAllText(dir + filename, applicationGUID);
        }

        private string GetApplicationGUID()
        {
            cobasb101Stub.Webservice.Cobasb101Client webService = new cobasb101Stub.Webservice.Cobasb101Client();

            // Blocks the UI thread until the service replies. frmMain_Shown logs an exception from
            // here and goes on.
            return webService.getActivationGUID();
        }

        /// <summary>
        /// One counter for every outgoing message kind, so acknowledgements, requests and
        /// terminations share a single rising sequence.
        /// </summary>
        private int GetNextMsgControlId()
        {
            _msgControlId++;
            return _msgControlId;
        }

        /// <summary>
        /// Parses the device time and logs both clocks. It warns when they differ by three hours or
        /// more in either direction: device 09:00 against system 12:30 is 3.5 hours, so the warning
        /// is logged. Unparseable text makes DateTime.Parse throw.
        /// </summary>
        private void CheckDateTimes(string sDeviceTime)
        {
            DateTime deviceTime = DateTime.Parse(sDeviceTime);
            DateTime systemTime = System.DateTime.Now;

            WriteLogMessage("Device time is " + deviceTime.ToString(), 1);
            WriteLogMessage("Our system time is " + systemTime.ToString(), 1);

            if (Math.Abs((deviceTime - systemTime).TotalHours) >= 3)
            {
                WriteLogMessage("*** Warning *** Device and system times are more than 3 hours apart.", 1);
            }
        }

        /// <summary>
        /// Reads the acknowledgement template file from the templates folder. A missing file
        /// throws.
        /// </summary>
        private string ReadMsgTemplateFromFile()
        {
            string fileName = MsgTemplates + "ack.r01.xml";
            string fileContents = File.ReadAllText(fileName);
            return fileContents;
        }

        /// <summary>
        /// Rebuilds the associations grid from scratch: clears it, adds each serial found in the
        /// outbox, held and invalid folders, then the current device. Returns false when any of
        /// them is unregistered. When all are registered, held files are moved to the outbox
        /// silently.
        /// </summary>
        private bool UpdateAssociations(bool AlertUnregistered)
        {

            //assume all registrations are in place
            bool registeredState = true;

            //remove all devices from the associated devices list
            dsAssociatedDevices.Tables["AssociatedDevices"].Rows.Clear();

            //add serials found in files
            registeredState = GetSerialsFromFiles();

            //add the current serial
            bool currentSerialState = true;
            // The result for a live serialId is not kept here. Only the saved LastDeviceId path
            // can set currentSerialState to false.
            if (serialId != null && serialId.Length > 0)
            {
                AddAssociatedDevice(serialId);
            }
            else
            {
                if (cobasb101Stub.Properties.Settings.Default.LastDeviceId.Length > 0)
                {
                    currentSerialState = AddAssociatedDevice(cobasb101Stub.Properties.Settings.Default.LastDeviceId);
                }
            }

            if (currentSerialState == false)
            {
                registeredState = false;
            }

            if (registeredState == false)
            {
                //display a warning
                if (AlertUnregistered == true)
                {
                    WriteLogMessage("Not all associated devices are registered to a Predict user account.  Some records may be moved to the 'Held' box until these associations are registered.", 3);
                }
            }
            else
            {
                //move held to outbox
                MoveHeldToOutbox(false);
            }
            return registeredState;
        }

        /// <summary>
        /// Collects the distinct serial IDs found in .obx file names in the outbox, held and
        /// invalid folders. The errors folder is not scanned. Each serial is looked up once, and
        /// the method returns false if any lookup shows it unregistered.
        /// </summary>
        private bool GetSerialsFromFiles()
        {
            bool respVal = true;
            StringCollection strSerials = new StringCollection();
            List<string> dirList = new List<string>();
            dirList.Add(outBox);
            dirList.Add(heldBox);
            dirList.Add(invalidBox);

            foreach (string dir in dirList)
            {
                string[] obxFiles = Directory.GetFiles(dir, "*.obx");
                foreach (string obxFile in obxFiles)
                {
                    string serialId = Cobasb101Stub.BusinessObjects.Utils.GetSerialIdFromFilenamePath(obxFile);
                    if (!strSerials.Contains(serialId))
                    {
                        bool reg = AddAssociatedDevice(serialId);
                        strSerials.Add(serialId);
                        if (reg == false)
                        {
                            respVal = false;
                        }
                    }
                }
            }

            return respVal;
        }

        /// <summary>
        /// Asks the service for a serial's registration and adds a grid row unless the serial is
        /// already listed. A reply is split on '|': field 0 fills Registered To and field 2 fills
        /// EDI. For example, "Clinic A|x|E01" gives "Clinic A" and "E01".
        /// </summary>
        private bool AddAssociatedDevice(string serialId)
        {
            string registered = "";
            bool respVal = false;

            try
            {
                cobasb101Stub.Webservice.Cobasb101Client webService = new cobasb101Stub.Webservice.Cobasb101Client();
                // The service is called even when the serial is already in the grid. The reply is
                // then unused.
                registered = webService.checkDeviceRegistration(serialId, applicationGUID);
            }
            catch (Exception)
            {
                // A failed call yields three "[Unknown]" fields. This text is non-empty, so the
                // device is counted as registered and gets a "Change" link.
                registered = "[Unknown]|[Unknown]|[Unknown]";
            }

            bool foundSerial = false;
            foreach (DataRow dr in dsAssociatedDevices.Tables["AssociatedDevices"].Rows)
            {
                // The column is named "SerialID". DataRow lookup by name falls back to a
                // case-insensitive match, so "serialId" finds it.
                if ((string)dr["serialId"] == serialId)
                {
                    foundSerial = true;
                }
            }

            if (!foundSerial)
            {
                DataRow newRow = dsAssociatedDevices.Tables["AssociatedDevices"].NewRow();
                newRow["SerialID"] = serialId;

                // A non-empty reply with fewer than three fields makes the [2] index throw.
                // Nothing in this method catches that.
                if (registered.Length > 0)
                {
                    DataGridViewLinkCell dgvLinkCell = new DataGridViewLinkCell();

                    dgvLinkCell.Value = "Change";

                    newRow["Registered"] = registered.Split('|')[0];
                    newRow["EDI"] = registered.Split('|')[2];
                    newRow["Link"] = dgvLinkCell.Value;

                    if (registered != "")
                    {
                        respVal = true;
                    }
                }
                else
                {
                    // An empty reply means the device is not registered. The row shows "-" with a
                    // "Register" link, and the method returns false.
                    DataGridViewLinkCell dgvLinkCell = new DataGridViewLinkCell();

                    dgvLinkCell.Value = "Register";

                    newRow["Registered"] = "-";
                    newRow["EDI"] = "-";
                    newRow["Link"] = dgvLinkCell.Value;
                }

                dsAssociatedDevices.Tables["AssociatedDevices"].Rows.Add(newRow);

                gridAssociatedDevices.Refresh();
            }
            else
            {
                respVal = true;
            }

            gridAssociatedDevices.ClearSelection();

            return respVal;
        }

        /// <summary>
        /// Moves every held .obx file into the outbox under the same name, and can report the
        /// count. File.Move throws when the outbox already has that name, and the files after it
        /// stay held.
        /// </summary>
        private void MoveHeldToOutbox(bool alert)
        {
            int count = 0;
            string[] obxFiles = Directory.GetFiles(heldBox, "*.obx");
            foreach (string obxFile in obxFiles)
            {
                string fileRef = Cobasb101Stub.BusinessObjects.Utils.GetFilenamFromPath(obxFile);
                File.Move(obxFile, outBox + fileRef);
                count++;
            }

            if (alert == true)
                MessageBox.Show(count.ToString() + " file(s) moved from the Held box to the Outbox.", "Move", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes one timestamped line per response. Setting SelectionColor before AppendText
        /// colours the appended text, because the caret is at the end. The timestamp is black, and
        /// the message is red for errors and green otherwise.
        /// </summary>
        private void WriteProcessLog(List<Cobasb101Stub.BusinessObjects.UploadResponse> log)
        {
            foreach (Cobasb101Stub.BusinessObjects.UploadResponse response in log)
            {
                txtProcessed.SelectionColor = Color.Black;
                txtProcessed.AppendText("[" + System.DateTime.Now.ToString("HH:mm:ss") + "] : ");

                if (response.errorOccured)
                {
                    txtProcessed.SelectionColor = Color.Red;
                }
                else
                {
                    txtProcessed.SelectionColor = Color.Green;
                }
                txtProcessed.AppendText(response.logMessage + Environment.NewLine);
                txtProcessed.ScrollToCaret();
            }
        }

        private void WriteProcessLog(string log, Color colour)
        {
            txtProcessed.SelectionColor = Color.Black;
            txtProcessed.AppendText("[" + System.DateTime.Now.ToString("HH:mm:ss") + "] : ");

            txtProcessed.SelectionColor = colour;
            txtProcessed.AppendText(log + Environment.NewLine);

            txtProcessed.ScrollToCaret();
        }

        /// <summary>
        /// Level 1 is black, 2 dark green and 3 red. Any other level leaves the message in the blue
        /// used for the timestamp.
        /// </summary>
        private void WriteLogMessage(string msg, int level)
        {
            txtLog.SelectionColor = Color.Blue;
            txtLog.AppendText("[" + System.DateTime.Now.ToString("HH:mm:ss") + "] : ");

            if (level == 1)  //Basic
            {
                txtLog.SelectionColor = Color.Black;
            }
            if (level == 2)  //Info
            {
                txtLog.SelectionColor = Color.DarkGreen;
            }
            if (level == 3)  //Critical
            {
                txtLog.SelectionColor = Color.Red;
            }
            txtLog.AppendText(msg + Environment.NewLine);

            txtLog.ScrollToCaret();
        }

        private void WriteLogMessage(string msg, int level, bool showMsgBox)
        {
            WriteLogMessage(msg, level);

            // The message box is modal and blocks the calling thread until it is dismissed.
            if (showMsgBox == true)
                MessageBox.Show(msg, "Log Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Writes one error file named "err" plus the local time to the second. Two errors in the
        /// same second overwrite each other. Failures while writing are ignored, so logging never
        /// throws back to the caller.
        /// </summary>
        private void WriteErrorLog(string errSource, System.Exception err, string extraText)
        {
            try
            {
                String path = logDir + "\\err" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt";

                File.WriteAllText(path, errSource + Environment.NewLine
                                        + "----------------------" + Environment.NewLine
                                        + err.Message + Environment.NewLine
                                        + err.InnerException + Environment.NewLine + Environment.NewLine
                                        + err.StackTrace + Environment.NewLine + Environment.NewLine + Environment.NewLine
                                        + extraText);
            }
            catch { }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }

}
