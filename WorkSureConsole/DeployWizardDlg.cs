/*
 * A wizard form that builds a list of computers, deploys the agent installer to each checked one
 * on its own thread, and then shows per-machine results. The list comes from a directory query for
 * domain computers, or from NetworkBrowser when that is not possible. On the selection page
 * commit, one thread per distinct checked entry runs Deploy. Deploy checks prerequisites through
 * the remote registry, copies the installer to the target's C$ share, writes a batch file there
 * and launches it through WMI. Threads report only through AddStatus and the result lists, all
 * guarded by a lock on m_dictMachineResults. A 250 ms UI timer copies that shared state into the
 * list boxes and enables wizard buttons, and later pages bind the final success and failure lists.
 */
using System;
using System.Collections.Generic;
using TracerX;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Net.NetworkInformation;
using System.Threading;
using System.Reflection;
using System.ServiceProcess;
using System.Management;
using Utility;
using System.IO;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics;
using Microsoft.Win32;
using DevExpress.XtraWizard;



namespace WorkSureConsole
{
    /// <summary>
    /// A wizard that lists computers, deploys the agent to each checked one on its own thread, and
    /// then shows the results per machine. Progress reaches the UI only through the status timer.
    /// </summary>
    public class DeployWizardDlg : Form
    {
        /// <summary>
        /// machineVersions maps computer name to its known agent version. It decides how each
        /// machine is listed and whether it starts checked.
        /// </summary>
        public DeployWizardDlg(Dictionary<string, string> machineVersions)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // The caller's dictionary is held by reference and only read, in
                // DeployWizardDlg_Load.
                m_machineVersions = machineVersions;
                // These collections are created before InitializeComponent, which enables the
                // status timer. tmUpdateStatus_Tick locks m_dictMachineResults and reads
                // m_lTotalStatus, so both must already exist when it first ticks.
                m_lTotalStatus = new List<string>();
                m_dictMachineResults = new Dictionary<string, List<string>>();
                m_deployThreads = new List<Thread>();
                InitializeComponent();
            }
        }

        /// <summary>
        /// Enumerate all machines in the domain 
        /// </summary>
        private List<string> EnumComputerInDomain()
        {
            // An empty result is still non-null, so a domain with no computer objects gives an
            // empty list and the caller does not fall back to NetworkBrowser.
            List<string> computerNames = new List<string>();

            // The domain comes from the machine's IP global properties. Failures throw to the
            // caller, which falls back to browsing the network.
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            using (PrincipalContext oPrincipalContext = new PrincipalContext(ContextType.Domain, ipProperties.DomainName))
            using (PrincipalSearcher oPrincipalSearcher = new PrincipalSearcher())
            {
                // A ComputerPrincipal with no other properties set, used as the query filter,
                // limits FindAll to computer objects and matches all of them in this context.
                oPrincipalSearcher.QueryFilter = new ComputerPrincipal(oPrincipalContext);
                // The foreach casts each result to ComputerPrincipal and keeps only its Name.
                // These short names are later the keys looked up in m_machineVersions.
                using (PrincipalSearchResult<Principal> res = oPrincipalSearcher.FindAll())
                    foreach (ComputerPrincipal p in res)
                        computerNames.Add(p.Name);
            }

            return computerNames;
        }

        private void DeployWizardDlg_Load(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // A local account reports the machine name as its domain, so a user domain name
                // that differs from the machine name (ignoring case) means a domain logon and the
                // directory query is tried.
                List<string> computerNames = null;
                // Only find machines in the domain only build.
                if (String.Compare(Environment.UserDomainName, Environment.MachineName, true) != 0)
                {
                    try
                    {
                        computerNames = EnumComputerInDomain();
                    }
                    catch (Exception ex)
                    {
                        // The exception is only logged. computerNames stays null, so the
                        // NetworkBrowser fallback below runs.
                        RALRAREXLog.Error(ex);
                    }
                }
                // computerNames is null when not on a domain or when the domain query threw;
                // NetworkBrowser then supplies the list.
                if (computerNames == null)
                {
                    NetworkBrowser nb = new NetworkBrowser();
                    // The Sort call below is made on this result, so the list returned here is
                    // expected to be non-null.
                    computerNames = nb.getNetworkComputers();
                }
    
                // Sorting happens before items are added, so the checked list box shows names in
                // order.
                computerNames.Sort();
    
                // Example: with versions {"PC01": "2.1", "PC02": ""}, PC01 is listed as "PC01
                // (2.1)" unchecked. PC02, with an empty version, is listed as "PC02" checked, as
                // is any name not in the dictionary.
                foreach (string name in computerNames)
                {
                    // Machines with a known non-empty version are listed unchecked as "name
                    // (version)". Deploy strips everything from the first space to recover the
                    // name.
                    if( m_machineVersions.ContainsKey(name) && !String.IsNullOrEmpty(m_machineVersions[name]))
                        clbComputers.Items.Add(String.Format("{0} ({1})", name, m_machineVersions[name]), false);
                    else
                        clbComputers.Items.Add(name, true);
                }
            }

        }

        /// <summary>
        /// Called on every timer tick. Next on the selection page needs at least one checked
        /// computer. Next and Cancel on the deploying page stay disabled while any deploy thread is
        /// alive.
        /// </summary>
        private void HandleGreyItems()
        {
            // With an empty list both buttons end up disabled: nothing is checked, and the checked
            // count 0 equals the item count 0.
            bnUncheckAll.Enabled = (clbComputers.CheckedItems.Count != 0);
            bnCheckAll.Enabled = (clbComputers.CheckedItems.Count != clbComputers.Items.Count);

            wpSelectComputers.AllowNext = (clbComputers.CheckedItems.Count != 0);

            // Before the selection page commits, no threads exist and the flag stays true. From
            // the commit until the last thread returns, Next and Cancel on the deploying page are
            // disabled.
            bool deployThreadsFinished = true;
            foreach (Thread t in m_deployThreads)
            {
                if (t.IsAlive)
                {
                    deployThreadsFinished = false;
                    break;
                }
            }

            wpDeploying.AllowNext = deployThreadsFinished;
            wpDeploying.AllowCancel = deployThreadsFinished;

            // Tying the detail buttons to the current selection lets their click handlers cast
            // SelectedItem without a null check.
            bnViewSuccessDetails.Enabled = (lbSuccess.SelectedItem != null);
            bnViewFailureDetails.Enabled = (lbFailed.SelectedItem != null);
        }

        private void bnCheckAll_Click(object sender, EventArgs e)
        {
            // Every item is checked, including entries that carry a version suffix. Deploy strips
            // that suffix from the item text.
            using (RALRAREXLog.Log.InfoCall())
                for (int i = 0; i < clbComputers.Items.Count; i++)
                    clbComputers.SetItemChecked(i, true);
        }

        private void bnUncheckAll_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
                for (int i = 0; i < clbComputers.Items.Count; i++)
                    clbComputers.SetItemChecked(i, false);
        }

        private void bnAddMachine_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // The entered text is not validated and is added checked. A repeat of an existing
                // entry is dropped when the page commits.
                GetSingleStringDlg dlg = new GetSingleStringDlg("Add computer", "Enter the name or the IP address", "");
                // m_editText is read only after OK, so Cancel adds nothing.
                if (dlg.ShowDialog() == DialogResult.OK)
                    clbComputers.Items.Add(dlg.m_editText, true);
            }
        }


        /// <summary>
        /// This is used to dsiplay deployment status
        /// </summary>
        private void AddStatus(string machine, string s)
        {
            // Called from deploy threads rather than the UI thread, so it never touches controls.
            // tmUpdateStatus_Tick puts the new lines on screen.
            using (RALRAREXLog.Log.InfoCall())
            {
                RALRAREXLog.Log.Info("Machine: " + machine + " Status: " + s);

                // The deploy threads and the status timer take turns on the status and result lists.
                lock (m_dictMachineResults)
                {
                    // A machine's first status line creates its history list. As a result, every
                    // machine that reported anything can be found later by
                    // bnViewSuccessDetails_Click and bnViewFailureDetails_Click.
                    if (!m_dictMachineResults.ContainsKey(machine))
                        m_dictMachineResults[machine] = new List<string>();

                    m_dictMachineResults[machine].Add(s);
                    // The combined list gets the same text with the machine as a prefix, for
                    // example "PC01: Deploy files successful". Lines from all threads are
                    // interleaved in arrival order.
                    m_lTotalStatus.Add(machine + ": " + s);
                }
            }
        }

        /// <summary>
        /// Entry point of each deploy thread. obj is the checked item text, which may carry a
        /// version suffix. For example "PC01 (2.1)" becomes "PC01". The result goes into exactly
        /// one of m_deploySuccess and m_failedToDeploy, keyed by that stripped name.
        /// </summary>
        private void Deploy(object obj)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                int i;
                // The thread start argument is always a string taken from the CaseLessList in
                // wpSelectComputers_PageCommit.
                string machineName = obj as string;

                // The test is "> 0" rather than ">= 0", so a leading space cannot cut the name
                // down to an empty string.
                if ((i = machineName.IndexOf(' ')) > 0)
                    machineName = machineName.Substring(0, i).Trim();

                // All remote work is done by DeployViaInstall, and its boolean alone chooses the
                // result list.
                bool bAgent = DeployViaInstall(machineName); 

                // The same lock as AddStatus guards the two result lists, because several threads
                // can finish together while the timer reads their counts.
                lock (m_dictMachineResults)
                    if (bAgent)
                        m_deploySuccess.Add(machineName);
                    else
                        m_failedToDeploy.Add(machineName);
            }
        }

        /// <summary>
        /// Start Machine RemoteRegistry
        /// </summary>
        private bool StartRemoteServices(string machine, string remoteService, ref bool bStarted)
        {
            // bStarted is set true only when this call issued Start, and false when the service
            // was already running. It is left untouched on every failure path, so callers
            // initialise it to false before the call. A true return means the service was running
            // or a start was requested.
            using (RALRAREXLog.Log.InfoCall())
            {
                ServiceController svcController = null;

                try
                {
                    AddStatus(machine, "Attempting to connect to Service Controller on " + machine);
                    svcController = new ServiceController(remoteService, machine);
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Error attempting to connect to " + machine);
                    RALRAREXLog.Log.Error(err);
                    AddStatus(machine, "Start remote services failed");
                    return false;
                }

                // Stopped is only a placeholder. The status query either overwrites it or the
                // method returns before it is used.
                ServiceControllerStatus scs = ServiceControllerStatus.Stopped;
                try
                {
                    // The status query is a round trip to the target. Its failure is the case
                    // reported with the firewall hint below.
                    scs = svcController.Status;
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Error attempting to get " + remoteService + " service status on " + machine);
                    RALRAREXLog.Log.Error(err);
                    AddStatus(machine, "Start Remote Services failed. " + err.Message);
                    AddStatus(machine, "*** Verify that 'File and Printer Sharing' isn't being blocked by Windows Firewall");
                    // No using block wraps the controller, so each return path disposes it
                    // explicitly.
                    svcController.Dispose();
                    return false;
                }

                if (scs.Equals(ServiceControllerStatus.Running))
                {
                    bStarted = false;
                    AddStatus(machine, remoteService + " service already running");
                    svcController.Dispose();
                    return true;
                }

                try
                {
                    // Start only issues the request and does not wait for the service to reach
                    // Running.
                    svcController.Start();
                }
                catch (Exception err)
                {
                    RALRAREXLog.Log.Error("Error trying to start " + remoteService + " service on " + machine);
                    AddStatus(machine, "Error trying to start " + remoteService + " service on " + machine);
                    RALRAREXLog.Log.Error(err);
                    AddStatus(machine, "Start " + remoteService + " service failed. " + err.Message);
                    svcController.Dispose();
                    return false;
                }
                
                bStarted = true;
                AddStatus(machine, "Start " + remoteService + " service successful");
                svcController.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Unlike StartRemoteServices, the controller is built outside the try, so an exception
        /// there goes to the caller. Stop is issued without first reading the current status. The
        /// finally block disposes the controller on both the success and the failure path.
        /// </summary>
        public virtual bool StopRemoteServices(string machine, string remoteService)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                ServiceController svcController = null;

                AddStatus(machine, "Attempting to connect to Service Controller on " + machine);
                svcController = new ServiceController(remoteService, machine);

                try
                {
                    AddStatus(machine, "Attempting to stop " + remoteService + " service on " + machine);
                    // Stop only sends the request and returns without waiting for the service to
                    // reach Stopped.
                    svcController.Stop();
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Error trying to stop " + remoteService + " service on " + machine);
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Log.Error("Error trying to stop " + remoteService + " service on " + machine);
                    RALRAREXLog.Log.Error(err);
                    AddStatus(machine, "Stop " + remoteService + " failed");
                    return false;
                }
                finally
                {
                    svcController.Dispose();
                }
                return true;
            }
        }
        /// <summary>
        /// Turns a local absolute path into its admin-share form. For example ("PC01",
        /// @"C:\RunInstall.Bat") gives @"\\PC01\C$\RunInstall.Bat". Every colon is replaced, so the
        /// input must be a drive-rooted path.
        /// </summary>
        protected string MakePathRemote(string machineName, string workPath)
        {
            // Backslashes and spaces pass through unchanged. For example, "C:\Program Files\x"
            // becomes "\\PC01\C$\Program Files\x".
            return string.Format(@"\\{0}\{1}", machineName, workPath.Replace(':', '$'));
        }
        /// <summary>
        /// Create a Start batch file to install the Agent
        /// </summary>
        protected virtual string CreateInstallBATFile(string machine, string path)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // The local form of the path is returned because WMI launches the batch file on
                // the target, where C: is the target's own drive.
                string fileName = @"C:\RunInstall.Bat";
                // The batch file is written through the admin share so that this machine can
                // create it on the target's C: drive.
                string remoteFile = MakePathRemote(machine, fileName);
                try
                {
                    // StreamWriter with a path creates the file or overwrites an existing one, so
                    // a leftover batch file from an earlier run is replaced.
                    using (var sw = new StreamWriter(remoteFile))
                    {
                        // path is a file name at the root of the target's C: drive. For "A.exe"
                        // the batch file runs "C:\A.exe /VERYSILENT", deletes C:\A.exe, and
                        // finally deletes the batch file itself.
                        sw.WriteLine(string.Format(@"C:\{0} /VERYSILENT", path));
                        sw.WriteLine(string.Format(@"del C:\{0}", path));
                        sw.WriteLine(@"del C:\RunInstall.Bat");
                    }
                }
                catch (Exception)
                {
                    // DeployViaInstall tests the result with IsNullOrEmpty, so this empty value
                    // makes it skip the remote run.
                    fileName = ""; // Indicate an error.
                }
                return fileName;
            }
        }
        /// <summary>
        /// Calls Win32_Process.Create on the target through WMI, with processName as the command
        /// line. Returns true when returnValue is 0, which means the process was created, not that
        /// it finished. Connection problems surface as exceptions, usually COMException.
        /// </summary>
        protected virtual bool RunOnRemoteMachine(string processName, string machineName)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // With no ConnectionOptions, the WMI connection to this namespace uses the current
                // user's credentials.
                string wmiNameSpace = string.Format(@"\\{0}\root\cimv2", machineName);
                ManagementScope mScope = new ManagementScope(wmiNameSpace);

                ManagementPath mPath = new ManagementPath("Win32_Process");
                // Building these objects sends nothing. The connection is made when they are first
                // used, so any connection failure is thrown from GetMethodParameters or
                // InvokeMethod.
                ManagementClass mClass = new ManagementClass(mScope, mPath, null);
                ManagementPath startupPath = new ManagementPath("Win32_ProcessStartup");
                ManagementClass startupClass = new ManagementClass(mScope, startupPath, null);
                ManagementBaseObject param = mClass.GetMethodParameters("Create");
                param["CommandLine"] = processName;
                // The Win32_ProcessStartup class object is passed as is, with no properties set.
                param["ProcessStartupInformation"] = startupClass;
                ManagementBaseObject result = mClass.InvokeMethod("Create", param, null);
                RALRAREXLog.Log.Info(result["ProcessId"]);
                RALRAREXLog.Log.Info(result["returnValue"]);
                // Any nonzero code gives false. The ProcessId logged above is meaningful only when
                // the code is 0.
                return (result["returnValue"].ToString() == "0");
            }
        }

        /// <summary>
        /// Install the Agent on remote machine First method used.
        /// Device where both the installing machine and this machine is part
        /// of an active directory domain.
        /// Returns true if this method completed successfully, false if not
        /// </summary>
        private bool DeployTo(string machine)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Get current folder of the console
                string currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToLower();
                // Files come from the Agent folder beside the running assembly. The ToLower above
                // changes only letter case, which Windows paths ignore.
                string sourceFilesLocation = Path.Combine(currentFolder, "Agent");

                // The C$ admin share is reachable only with administrator rights on the target, so
                // a non-admin user fails at the check below.
                string remoteDrive = @"\\" + machine + @"\C$";
                AddStatus(machine, "Checking " + remoteDrive);

                // Check to see if machine is reachable via the admin share
                try
                {
                    // Listing the share root throws when the machine is unreachable or access is
                    // denied, giving an early, specific failure.
                    Directory.GetFiles(remoteDrive);
                }
                catch (Exception err)
                {
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    AddStatus(machine, "Deploy files failed");
                    return false;
                }

                // Create path remotely on that machine
                string destinationDir = @"\\" + machine + @"\C$\Program Files\DorleMex Software\WorkSure";
                // This runs only after the share listing succeeded, so a false result here means
                // the folder is missing rather than that the machine is unreachable.
                if (!Directory.Exists(destinationDir))
                {
                    AddStatus(machine, @destinationDir + " doesn't exist");

                    try
                    {
                        AddStatus(machine, "Trying to create " + destinationDir);
                        Directory.CreateDirectory(destinationDir);
                    }
                    catch (Exception err)
                    {
                        AddStatus(machine, err.Message);
                        RALRAREXLog.Error(err);
                        AddStatus(machine, "Deploy files failed");
                        return false;
                    }
                }

                try
                {
                    AddStatus(machine, "About to copy files");
                    // Any exception from the copy ends the method with "Deploy files failed".
                    // Files copied before the exception stay on the target.
                    Utility.UsefulFunctions.CopyFolder(sourceFilesLocation, destinationDir, "*.*", true);
                }
                catch (Exception err)
                {
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    AddStatus(machine, "Deploy files failed");
                    return false;
                }

                AddStatus(machine, "Deploy files successful");
                return true;
            }
        }

        /// <summary>
        /// This deploys just the Agent install
        /// </summary>
        private bool DeployInstallTo(string machine)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Get current folder of the console
                string currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).ToLower();
                // Only the installer file is taken from this folder. The file name is the
                // CopyFolder filter further down.
                string sourceFilesLocation = Path.Combine(currentFolder, "Agent");

                string remoteDrive = @"\\" + machine + @"\C$";
                AddStatus(machine, "Checking " + remoteDrive);

                // Check to see if machine is reachable via the admin share
                try
                {
                    // As in DeployTo, listing the share root gives an early failure with the
                    // system's message when the target is unreachable or access is denied.
                    Directory.GetFiles(remoteDrive);
                }
                catch (Exception err)
                {
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    AddStatus(machine, "Deploy " + WorkSureCommon.WorkSureConfiguration.RootProductName + " agent install failed");
                    return false;
                }

                // Create path remotely on that machine
                string destinationDir = @"\\" + machine + @"\C$\";
                // destinationDir is the share root that was just listed, so it normally exists and
                // the create branch is rarely taken.
                if (!Directory.Exists(destinationDir))
                {
                    AddStatus(machine, @destinationDir + " doesn't exist");

                    try
                    {
                        AddStatus(machine, "Trying to create " + destinationDir);
                        Directory.CreateDirectory(destinationDir);
                    }                             
                    catch (Exception err)
                    {
                        AddStatus(machine, err.Message);
                        RALRAREXLog.Error(err);
                        AddStatus(machine, "Deploy " + WorkSureCommon.WorkSureConfiguration.RootProductName + " agent install failed");
                        return false;
                    }
                }

                try
                {
                    AddStatus(machine, "About to copy " + WorkSureCommon.WorkSureConfiguration.RootProductName + " agent install");
                    // This file name must match the one passed to CreateInstallBATFile in
                    // DeployViaInstall, because the batch file runs and deletes C:\ plus that
                    // name.
                    Utility.UsefulFunctions.CopyFolder(sourceFilesLocation, destinationDir, "WorkSureAgent.exe", true);
                }
                catch (Exception err)
                {
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    AddStatus(machine, "Copy failed");
                    return false;
                }

                // Success here means only that the installer file is on the target's C: root.
                // Nothing has run there yet.
                AddStatus(machine, "Deploy " + WorkSureCommon.WorkSureConfiguration.RootProductName + " agent install successful");
                return true;
            }
        }
        
        /// <summary>
        /// This ckects for the prerequisities of the install
        /// </summary>
        private bool CheckPrerequisites(string machine, ref bool bStarted)
        {
            // dOSVersion and bServer keep their defaults unless the registry block succeeds, and
            // they are read again in the .NET 3.5 section after it.
            double dOSVersion = 0.0;
            bool bServer = false;
            // The remote registry reads below need RemoteRegistry running. bStarted tells
            // DeployViaInstall whether it must stop the service afterwards.
            if (StartRemoteServices(machine, "RemoteRegistry", ref bStarted))
            {
                string installerLocation = "";
                try
                {
                    RegistryKey regHostKey;
                    // Each read opens its own remote base key. The subkeys are opened writable, so
                    // the user needs write access to them even though only values are read. A
                    // missing subkey returns null, and the call on it throws into the catch.
                    regHostKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machine);

                    // Get the MSI explorer version
                    var regKey = regHostKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Installer", true);
                    // The value comes back null if it is missing or not a string. Path.Combine
                    // then throws on null in the next try, which reports that the installer
                    // version could not be determined.
                    installerLocation = regKey.GetValue("InstallerLocation") as string;
                    regKey.Close();
                    regHostKey.Close();
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Unable to get the remote registry key");
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    return false;
                }
                FileVersionInfo fi = null;
                try
                {
                    // For example, an InstallerLocation of C:\Windows\system32\ gives
                    // \\PC01\C$\Windows\system32\MSIExec.exe once passed through MakePathRemote.
                    installerLocation = System.IO.Path.Combine(installerLocation, "MSIExec.exe");
                    string fullPath = MakePathRemote(machine, installerLocation);
                    // The version is read from the target's MSIExec.exe through its admin share. A
                    // missing file throws and ends the check as failed.
                    fi = FileVersionInfo.GetVersionInfo(fullPath);
                }
                catch (Exception ex)
                {
                    AddStatus(machine, "Unable to determine installer version on " + machine);
                    AddStatus(machine, ex.Message);
                    RALRAREXLog.Error(ex);
                    return false;
                }
                // Get the OS
                string sCurrentVersion = "0", sCSDVersion = "";
                try
                {
                    RegistryKey regHostKey;
                    regHostKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machine);

                    var regKeyOS = regHostKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", true);
                    // CurrentVersion is text such as "5.1" or "6.1". It is parsed below with the
                    // invariant culture, so the dot is always the decimal separator.
                    sCurrentVersion = regKeyOS.GetValue("CurrentVersion") as string;
                    // CSDVersion holds service pack text such as "Service Pack 3". It is used only
                    // for the version 5.1 check.
                    sCSDVersion = regKeyOS.GetValue("CSDVersion") as string;

                    regKeyOS.Close();
                    regHostKey.Close();
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Unable to get the remote registry service pack key.");
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    return false;
                }

                string productType = "";
                try
                {
                    RegistryKey regHostKey;
                    regHostKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machine);

                    var regKeyProduct = regHostKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\ProductOptions", true);
                    productType = regKeyProduct.GetValue("ProductType") as string;

                    regKeyProduct.Close();
                    regHostKey.Close();
                }
                catch (Exception err)
                {
                    AddStatus(machine, "Unable to get the remote registry protect type.");
                    AddStatus(machine, err.Message);
                    RALRAREXLog.Error(err);
                    return false;
                }

                // The comparison ignores case. Any other ProductType value, or a missing one,
                // counts as not a server.
                bServer = string.Compare(productType, "ServerNT", true) == 0;
                dOSVersion = Convert.ToDouble(sCurrentVersion, System.Globalization.CultureInfo.InvariantCulture);
                // The exact comparison works because "5.1" parsed from the registry and the
                // literal 5.1 produce the same double.
                if (dOSVersion == 5.1)
                {
                    // The first digit in CSDVersion decides. "Service Pack 2" fails on '2',
                    // "Service Pack 3" passes, and a string with no digit passes.
                    foreach (char c in sCSDVersion)
                    {
                        if (char.IsDigit(c))
                        {
                            if (c < '3')
                            {
                                AddStatus(machine, "XP Service pack 3 is required.");
                                return false;
                            }
                            break;
                        }
                    }
                }
                if (fi == null)
                {
                    AddStatus(machine, "Getting installer version failed on " + machine);
                    return false;
                }

                // A major version below 3 fails without adding a status line.
                if( fi.FileMajorPart < 3)
                    return false;

                // Version 3.0 fails here, while 3.1 and anything newer pass.
                if (fi.FileMajorPart == 3 && fi.FileMinorPart < 1)
                {
                    // Example: MSIExec version 3.0 reaches this branch, while 3.1 and 4.5 pass on
                    // to the .NET 3.5 section.
                    AddStatus(machine, "Windows installer is out of date on " + machine);
                    AddStatus(machine, "*** Run Windows Update on " + machine);
                    return false;
                }
            }
            else
            {
                // A false result from StartRemoteServices has already added its own status lines.
                // This line only names the machine.
                AddStatus(machine, "Unable to start remote registry service " + machine);
                return false;
            }

            // From here on the deployment will complete. 
            // If there are possible problems we just warn the user
            int nInstallDotNet35 = 0;
            // From here, a failure reading the .NET key is swallowed. nInstallDotNet35 stays 0 and
            // is treated as not installed.
            try
            {
                using (RegistryKey regHostKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machine))
                {
                    RegistryKey regKey = regHostKey.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v3.5\Install", true);
                    // Install is a DWORD where 1 means installed. A missing subkey makes regKey
                    // null, the call throws, and the empty catch keeps 0.
                    nInstallDotNet35 = Convert.ToInt32(regKey.GetValue("Install"));
                    regKey.Close();
                }
            }
            catch( Exception ) {  }

            if (nInstallDotNet35 == 0)
            {
                // Example: a server at 6.1 without .NET 3.5 fails here. A 6.1 workstation or a 5.1
                // machine without it only gets the two warnings and passes.
                if (dOSVersion >= 6.0)
                {

                    if (bServer)
                    {
                        AddStatus(machine, ".Net 3.5 can't be automatically installed on later Windows Server OSs.");
                        return false;
                    }
                }
                AddStatus(machine, "!!! .Net 3.5 doesn't appear to be installed on " + machine);
                AddStatus(machine, "!!! " + WorkSureCommon.WorkSureConfiguration.RootProductName + " will take longer to install on " + machine);
            }
            return true;
        }

        /// <summary>
        /// Deploy via install over the network
        /// Preferred as May 2007
        /// </summary>
        private bool DeployViaInstall(string machine)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                bool bFailed = false;
                bool bAgentDeployed = false;
                bool bRegistryStarted = false;
                // bRegistryStarted is passed by ref, so the stop below still runs when the check
                // fails after starting the service.
                if (! CheckPrerequisites(machine, ref bRegistryStarted))
                { 
                    bFailed = true;
                    
                }
                else
                {
                    // At this point bAgentDeployed only means the prerequisites passed. It gates
                    // the copy step and is reset below.
                    bAgentDeployed = true;
                }
                // RemoteRegistry is stopped only if the check started it.
                if (bRegistryStarted)
                    StopRemoteServices(machine, "RemoteRegistry");
                // Because && short-circuits, the installer is copied only after a passing check. A
                // failed copy falls to the else branch and is reported as a failure.
                if (bAgentDeployed && DeployInstallTo(machine))
                {
                    bool bStarted = false;
                    // The agent counts as deployed only once the remote install has started.
                    bAgentDeployed = false;

                    // Winmgmt is the WMI service that RunOnRemoteMachine connects to, so it is
                    // started before the batch file is launched.
                    if (StartRemoteServices(machine, "Winmgmt", ref bStarted))
                    {
                        // fileName is the target-local path C:\RunInstall.Bat, or empty on
                        // failure. An empty name skips the run and leaves bAgentDeployed false, so
                        // the banner below reports a failure.
                        string fileName = CreateInstallBATFile(machine, "WorkSureAgent.exe");
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            AddStatus(machine, "Remote batch file created on " + machine);
                            AddStatus(machine, "Attempting to run remote batch file created on " + machine);
                            try
                            {
                                bAgentDeployed = RunOnRemoteMachine(fileName, machine);
                            }
                            catch (System.Runtime.InteropServices.COMException err)
                            {
                                // COMException is singled out because WMI connection and access
                                // errors surface as that type. Any other exception just shows its
                                // message.
                                AddStatus(machine, "Error: " + err.Message);
                                AddStatus(machine, "!!!! It appears that Remote Administration (WMI) access is being denied.");
                            }
                            catch (Exception err)
                            {
                                AddStatus(machine, "Error: " + err.Message);
                            }
                            if( bAgentDeployed )
                            {
                                AddStatus(machine, "**** SUCCESS! Remote install successfully started on " + machine);
                                AddStatus(machine, "**** " + WorkSureCommon.WorkSureConfiguration.RootProductName + " will automatically start the next time someone logs onto " + machine);
                            }
                            else
                                bFailed = true;
                        }
                        // Winmgmt is stopped only if this run started it, so the target is left as
                        // it was found.
                        if (bStarted)
                            StopRemoteServices(machine, "Winmgmt");
                    }
                }
                else
                    bAgentDeployed = false;
                // Every failure path leaves bAgentDeployed false, so this banner appears for each
                // failed machine. It also ensures every entry in m_failedToDeploy has a history
                // list.
                if (bFailed || !bAgentDeployed)
                {
                    AddStatus(machine, "******************************************");
                    AddStatus(machine, "            Deployment failed!");
                    AddStatus(machine, "******************************************");
                    AddStatus(machine, " Either attempt to correct the problems ");
                    AddStatus(machine, " that is causing the deployment to fail ");
                    AddStatus(machine, "                   or                   ");
                    AddStatus(machine, " from the target computer:              ");
                    AddStatus(machine, "    browse to www.vendor-site.example   ");
                    AddStatus(machine, "    find the " + WorkSureCommon.WorkSureConfiguration.RootProductName + " logo at the top   ");
                    AddStatus(machine, "    and click it to install.            ");
                    AddStatus(machine, "******************************************");
                }
                // True only when WMI reported that the batch file's process was created. Deploy
                // then files the machine under m_deploySuccess.
                return bAgentDeployed;
            }
        }


        // This is now deprecated due to windows security constraints in Windows XP and beyond.
        // Instead the above code DeployViaInstall is used. Issue #46 fixes this as of 03/12/2007
        private bool DeployViaFileShare(string machine)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                bool bAgentDeployed = false;
                // The registry work runs only after DeployTo has copied the whole Agent folder
                // into the install directory on the target.
                if (DeployTo(machine))
                {
                    bool bStarted = false;
                    // RemoteRegistry must be running for OpenRemoteBaseKey. It is stopped again
                    // below only if this call started it.
                    if (StartRemoteServices(machine, "RemoteRegistry", ref bStarted))
                    {
                        // Finally set the registry key so the it starts automatically on boot
                        AddStatus(machine, "Creating auto-run registry entry.");

                        try
                        {
                            RegistryKey regHostKey;
                            regHostKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machine);

                            // Get the local machine subkey as hosted by the target machine
                            var regKey = regHostKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                            // The Run value under HKLM points at the executable in the folder that
                            // DeployTo copies into, so it starts when any user logs on.
                            regKey.SetValue("WorkSure", @"C:\Program Files\DorleMex Software\WorkSure\WorkSure.exe");

                            regKey.Close();
                            regHostKey.Close();
                            AddStatus(machine, "**** SUCCESS! Deployment sucessful!");
                        }
                        catch (Exception err)
                        {
                            AddStatus(machine, "Unable to set the remote registry key");
                            AddStatus(machine, err.Message);
                            RALRAREXLog.Error(err);
                        }

                        // RemoteRegistry is stopped only if this run started it.
                        if( bStarted )
                            StopRemoteServices(machine, "RemoteRegistry");
                    }
                }
                return bAgentDeployed;
            }
        }

        /// <summary>
        /// Duplicate checked entries are skipped through InList before threads start, so each
        /// distinct item text gets one thread.
        /// </summary>
        private void wpSelectComputers_PageCommit(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // InList decides what counts as a repeat, so entries it treats as equal share one
                // thread.
                CaseLessList computers = new CaseLessList();

                foreach (object o in clbComputers.CheckedItems)
                {
                    // Checked items are always strings here, because both Load and
                    // bnAddMachine_Click add strings.
                    string name = o as string;
                    if (!computers.InList(name))
                        computers.Add(name);
                }

                // These lists must exist before the first thread starts, since Deploy adds to
                // m_deploySuccess and m_failedToDeploy. Recreating them here also keeps the counts
                // to this run only.
                m_lTotalStatus = new List<string>();
                // Both lists are replaced rather than cleared. Any list already bound or passed to
                // a dialog keeps its old contents.
                m_deploySuccess = new List<string>();
                m_failedToDeploy = new List<string>();

                foreach (string name in computers)
                {
                    // New threads are foreground by default, so the process keeps running until
                    // each has returned from Deploy.
                    Thread deployThread = new Thread(Deploy);
                    deployThread.Start(name);
                    // m_deployThreads is changed only here and read only in HandleGreyItems, both
                    // on the UI thread, so it needs no lock.
                    m_deployThreads.Add(deployThread);
                }
            }
        }

        /// <summary>
        /// Runs every 250 ms on the UI thread, so it is the only place the status list and counters
        /// reach the screen. The result lists are touched only after a status line exists, and
        /// status lines come only from deploy threads, which start after
        /// wpSelectComputers_PageCommit has created those lists.
        /// </summary>
        private void tmUpdateStatus_Tick(object sender, EventArgs e)
        {
            // This takes the same lock as AddStatus, so the list cannot grow while the ListBox
            // binds to it and reads it.
            lock (m_dictMachineResults)
            {
                // Lines are only ever appended, so comparing counts is enough to detect new ones.
                // For example, 12 shown and 15 stored triggers a rebind.
                if (lbStatus.Items.Count != m_lTotalStatus.Count)
                {
                    // Clearing DataSource first makes the ListBox re-read the list, because assigning
                    // the same list instance again would not refresh it.
                    lbStatus.DataSource = null;
                    lbStatus.DataSource = m_lTotalStatus;
                    // The counters are rewritten only when new status lines have arrived since the
                    // last tick.
                    llSuccessful.Text = string.Format("Successful deployments {0}", m_deploySuccess.Count);
                    llFailure.Text = string.Format("Failed deployments {0}", m_failedToDeploy.Count);
                }
            }
            // HandleGreyItems runs on every tick, outside the lock, because it reads only controls
            // and thread state.
            HandleGreyItems();
        }

        private void llSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall()) 
            {
                // The link sits on the deploying page, which is reached only after the selection
                // commit has created m_deploySuccess.
                Form dlg = new Utility.Dialogs.ShowListDlg(m_deploySuccess) { m_title = "Successful deployments", m_icon = Properties.Resources.User_Group_Business_Progress };
                dlg.ShowDialog();
            }
        }

        private void llFailure_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Like the success link, this shows the live failure list created at the selection
                // commit.
                Form dlg = new Utility.Dialogs.ShowListDlg(m_failedToDeploy) { m_title = "Failed deployments", m_icon = Properties.Resources.User_Group_Business_Progress };
                dlg.ShowDialog();
            }
        }

        private void wpDeploying_PageCommit(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // This page commits only after every deploy thread has finished (HandleGreyItems),
                // so the bound lists are final.
                lbSuccess.DataSource = m_deploySuccess;
                // The failure list binds the same way as the success list, with stripped machine
                // names that are keys in m_dictMachineResults.
                lbFailed.DataSource = m_failedToDeploy;
            }
       }

        private void bnViewSuccessDetails_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // The selected item is the stripped machine name, the same key AddStatus used, so
                // the lookup finds that machine's history. HandleGreyItems enables this button
                // only while something is selected.
                string machine = (string)lbSuccess.SelectedItem;
                Form dlg = new Utility.Dialogs.ShowListDlg(m_dictMachineResults[machine]) { m_title = "Deployment details", m_icon = Properties.Resources.User_Group_Business_Progress };
                dlg.ShowDialog();
            }
        }

        private void bnViewFailureDetails_Click(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // A failed machine always has history, because DeployViaInstall writes its failure
                // banner through AddStatus.
                string machine = (string)lbFailed.SelectedItem;
                Form dlg = new Utility.Dialogs.ShowListDlg(m_dictMachineResults[machine]) { m_title = "Deployment details", m_icon = Properties.Resources.User_Group_Business_Progress };
                dlg.ShowDialog();
            }
        }

        private void wpDeploymentResults_PageCommit(object sender, EventArgs e)
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // Example: three successes give "...agent to 3 computers." The count is final
                // because this page follows the deploying page, which commits only after every
                // thread has finished.
                wpAllDone.FinishText = string.Format("You have successfully deployed the " + WorkSureCommon.WorkSureConfiguration.RootProductName + " agent to {0} computers.", m_deploySuccess.Count);
            }
       }

        protected override void Dispose(bool disposing)
        {
            // components owns the status timer, so disposing it stops further ticks into this
            // form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeployWizardDlg));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wpSelectComputers = new DevExpress.XtraWizard.WizardPage();
            this.bnAddMachine = new Infragistics.Win.Misc.UltraButton();
            this.bnUncheckAll = new Infragistics.Win.Misc.UltraButton();
            this.bnCheckAll = new Infragistics.Win.Misc.UltraButton();
            this.clbComputers = new System.Windows.Forms.CheckedListBox();
            this.wpAllDone = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wpDeploying = new DevExpress.XtraWizard.WizardPage();
            this.lbStatus = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.llFailure = new System.Windows.Forms.LinkLabel();
            this.llSuccessful = new System.Windows.Forms.LinkLabel();
            this.wpDeploymentResults = new DevExpress.XtraWizard.WizardPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbSuccess = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnViewSuccessDetails = new System.Windows.Forms.Button();
            this.lbFailed = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bnViewFailureDetails = new System.Windows.Forms.Button();
            this.tmUpdateStatus = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wpSelectComputers.SuspendLayout();
            this.wpDeploying.SuspendLayout();
            this.panel3.SuspendLayout();
            this.wpDeploymentResults.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wpSelectComputers);
            this.wizardControl1.Controls.Add(this.wpAllDone);
            this.wizardControl1.Controls.Add(this.wpDeploying);
            this.wizardControl1.Controls.Add(this.wpDeploymentResults);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wpSelectComputers,
            this.wpDeploying,
            this.wpDeploymentResults,
            this.wpAllDone});
            this.wizardControl1.Size = new System.Drawing.Size(512, 428);
            this.wizardControl1.Text = "Deploy WorkSure Agent";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "This wizard is used to deploy the WorkSure agent throughout your enviroment.";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(452, 266);
            this.welcomeWizardPage1.Text = "Welcome to the WorkSure Deployment Wizard";
            this.welcomeWizardPage1.Visible = false;
            // 
            // wpSelectComputers
            // 
            this.wpSelectComputers.Controls.Add(this.bnAddMachine);
            this.wpSelectComputers.Controls.Add(this.bnUncheckAll);
            this.wpSelectComputers.Controls.Add(this.bnCheckAll);
            this.wpSelectComputers.Controls.Add(this.clbComputers);
            this.wpSelectComputers.DescriptionText = "Select the computers you would like to deploy the WorkSure agent to, then click " +
                "Next.";
            this.wpSelectComputers.Name = "wpSelectComputers";
            this.wpSelectComputers.Size = new System.Drawing.Size(452, 266);
            this.wpSelectComputers.Text = "Select the computers to deploy the WorkSure to.";
            this.wpSelectComputers.PageCommit += new System.EventHandler(this.wpSelectComputers_PageCommit);
            // 
            // bnAddMachine
            // 
            this.bnAddMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance28.Image = global::WorkSureConsole.Properties.Resources.Add16x16;
            this.bnAddMachine.Appearance = appearance28;
            this.bnAddMachine.Location = new System.Drawing.Point(289, 237);
            this.bnAddMachine.Name = "bnAddMachine";
            this.bnAddMachine.Size = new System.Drawing.Size(160, 26);
            this.bnAddMachine.TabIndex = 11;
            this.bnAddMachine.Text = "Add an unlisted computer";
            this.bnAddMachine.Click += new System.EventHandler(this.bnAddMachine_Click);
            // 
            // bnUncheckAll
            // 
            this.bnUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.Image = global::WorkSureConsole.Properties.Resources.Minus16x16;
            this.bnUncheckAll.Appearance = appearance26;
            this.bnUncheckAll.Location = new System.Drawing.Point(289, 32);
            this.bnUncheckAll.Name = "bnUncheckAll";
            this.bnUncheckAll.Size = new System.Drawing.Size(160, 26);
            this.bnUncheckAll.TabIndex = 10;
            this.bnUncheckAll.Text = "Uncheck all";
            this.bnUncheckAll.Click += new System.EventHandler(this.bnUncheckAll_Click);
            // 
            // bnCheckAll
            // 
            this.bnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance27.Image = global::WorkSureConsole.Properties.Resources.OK16x16;
            this.bnCheckAll.Appearance = appearance27;
            this.bnCheckAll.Location = new System.Drawing.Point(289, 3);
            this.bnCheckAll.Name = "bnCheckAll";
            this.bnCheckAll.Size = new System.Drawing.Size(160, 26);
            this.bnCheckAll.TabIndex = 9;
            this.bnCheckAll.Text = "Check all";
            this.bnCheckAll.Click += new System.EventHandler(this.bnCheckAll_Click);
            // 
            // clbComputers
            // 
            this.clbComputers.Dock = System.Windows.Forms.DockStyle.Left;
            this.clbComputers.FormattingEnabled = true;
            this.clbComputers.Location = new System.Drawing.Point(0, 0);
            this.clbComputers.Name = "clbComputers";
            this.clbComputers.Size = new System.Drawing.Size(283, 266);
            this.clbComputers.TabIndex = 2;
            // 
            // wpAllDone
            // 
            this.wpAllDone.FinishText = "You have successfully deployed the WorkSure WorkSure agent to X computers.";
            this.wpAllDone.Name = "wpAllDone";
            this.wpAllDone.Size = new System.Drawing.Size(452, 266);
            this.wpAllDone.Text = "All done.";
            this.wpAllDone.Visible = false;
            // 
            // wpDeploying
            // 
            this.wpDeploying.AllowBack = false;
            this.wpDeploying.Controls.Add(this.lbStatus);
            this.wpDeploying.Controls.Add(this.panel3);
            this.wpDeploying.DescriptionText = "Please wait while we deploy the WorkSure agent.";
            this.wpDeploying.Name = "wpDeploying";
            this.wpDeploying.Size = new System.Drawing.Size(452, 266);
            this.wpDeploying.Text = "Please wait while we deploy the WorkSure agent.";
            this.wpDeploying.PageCommit += new System.EventHandler(this.wpDeploying_PageCommit);
            // 
            // lbStatus
            // 
            this.lbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbStatus.FormattingEnabled = true;
            this.lbStatus.Location = new System.Drawing.Point(0, 24);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(452, 242);
            this.lbStatus.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.llFailure);
            this.panel3.Controls.Add(this.llSuccessful);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(452, 24);
            this.panel3.TabIndex = 4;
            // 
            // llFailure
            // 
            this.llFailure.AutoSize = true;
            this.llFailure.Location = new System.Drawing.Point(253, 6);
            this.llFailure.Name = "llFailure";
            this.llFailure.Size = new System.Drawing.Size(112, 13);
            this.llFailure.TabIndex = 5;
            this.llFailure.TabStop = true;
            this.llFailure.Text = "Failed deployments 10";
            this.llFailure.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llFailure_LinkClicked);
            // 
            // llSuccessful
            // 
            this.llSuccessful.AutoSize = true;
            this.llSuccessful.Location = new System.Drawing.Point(84, 6);
            this.llSuccessful.Name = "llSuccessful";
            this.llSuccessful.Size = new System.Drawing.Size(136, 13);
            this.llSuccessful.TabIndex = 4;
            this.llSuccessful.TabStop = true;
            this.llSuccessful.Text = "Successful deployments 10";
            this.llSuccessful.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSuccessful_LinkClicked);
            // 
            // wpDeploymentResults
            // 
            this.wpDeploymentResults.AllowBack = false;
            this.wpDeploymentResults.Controls.Add(this.splitContainer1);
            this.wpDeploymentResults.DescriptionText = "Select an item and click the \'View details\' button to see the deployment details" +
                ".";
            this.wpDeploymentResults.Name = "wpDeploymentResults";
            this.wpDeploymentResults.Size = new System.Drawing.Size(452, 266);
            this.wpDeploymentResults.Text = "Deployment results";
            this.wpDeploymentResults.PageCommit += new System.EventHandler(this.wpDeploymentResults_PageCommit);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lbSuccess);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lbFailed);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(452, 266);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbSuccess
            // 
            this.lbSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSuccess.FormattingEnabled = true;
            this.lbSuccess.Location = new System.Drawing.Point(0, 13);
            this.lbSuccess.Name = "lbSuccess";
            this.lbSuccess.Size = new System.Drawing.Size(353, 137);
            this.lbSuccess.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Successful deployments";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnViewSuccessDetails);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(353, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(99, 150);
            this.panel1.TabIndex = 2;
            // 
            // bnViewSuccessDetails
            // 
            this.bnViewSuccessDetails.Location = new System.Drawing.Point(3, 75);
            this.bnViewSuccessDetails.Name = "bnViewSuccessDetails";
            this.bnViewSuccessDetails.Size = new System.Drawing.Size(93, 23);
            this.bnViewSuccessDetails.TabIndex = 0;
            this.bnViewSuccessDetails.Text = "View details";
            this.bnViewSuccessDetails.UseVisualStyleBackColor = true;
            this.bnViewSuccessDetails.Click += new System.EventHandler(this.bnViewSuccessDetails_Click);
            // 
            // lbFailed
            // 
            this.lbFailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFailed.FormattingEnabled = true;
            this.lbFailed.Location = new System.Drawing.Point(0, 13);
            this.lbFailed.Name = "lbFailed";
            this.lbFailed.Size = new System.Drawing.Size(353, 99);
            this.lbFailed.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Failed deployments";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bnViewFailureDetails);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(353, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(99, 112);
            this.panel2.TabIndex = 3;
            // 
            // bnViewFailureDetails
            // 
            this.bnViewFailureDetails.Location = new System.Drawing.Point(3, 55);
            this.bnViewFailureDetails.Name = "bnViewFailureDetails";
            this.bnViewFailureDetails.Size = new System.Drawing.Size(93, 23);
            this.bnViewFailureDetails.TabIndex = 0;
            this.bnViewFailureDetails.Text = "View details";
            this.bnViewFailureDetails.UseVisualStyleBackColor = true;
            this.bnViewFailureDetails.Click += new System.EventHandler(this.bnViewFailureDetails_Click);
            // 
            // tmUpdateStatus
            // 
            this.tmUpdateStatus.Enabled = true;
            this.tmUpdateStatus.Interval = 250;
            this.tmUpdateStatus.Tick += new System.EventHandler(this.tmUpdateStatus_Tick);
            // 
            // DeployWizardDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 428);
            this.Controls.Add(this.wizardControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DeployWizardDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Deploy WorkSure Wizard";
            this.Load += new System.EventHandler(this.DeployWizardDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wpSelectComputers.ResumeLayout(false);
            this.wpDeploying.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.wpDeploymentResults.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Maps a computer name to its agent version. It is read only in DeployWizardDlg_Load.
        /// </summary>
        private Dictionary<string, string> m_machineVersions;
        /// <summary>
        /// Holds every status line from every machine in arrival order and is bound to lbStatus. It
        /// is replaced at the selection commit and guarded by the lock on m_dictMachineResults.
        /// </summary>
        private List<string> m_lTotalStatus;
        /// <summary>
        /// m_deploySuccess and m_failedToDeploy stay null until the selection page commits.
        /// </summary>
        private List<string> m_deploySuccess;
        /// <summary>
        /// Filled by Deploy under the lock with stripped machine names. It is bound to lbFailed
        /// once the deploying page commits.
        /// </summary>
        private List<string> m_failedToDeploy;
        /// <summary>
        /// Keyed by the stripped machine name, as passed to AddStatus.
        /// </summary>
        private Dictionary<string, List<string>> m_dictMachineResults;
        /// <summary>
        /// Holds one entry per started deploy thread. HandleGreyItems polls it to decide when the
        /// deploying page may move on.
        /// </summary>
        private List<Thread> m_deployThreads;

        /// <summary>
        /// Created in InitializeComponent, where it takes ownership of tmUpdateStatus, and disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wpSelectComputers;
        private System.Windows.Forms.CheckedListBox clbComputers;
        private DevExpress.XtraWizard.CompletionWizardPage wpAllDone;
        private DevExpress.XtraWizard.WizardPage wpDeploying;
        private System.Windows.Forms.ListBox lbStatus;
        private DevExpress.XtraWizard.WizardPage wpDeploymentResults;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox lbSuccess;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bnViewSuccessDetails;
        private System.Windows.Forms.ListBox lbFailed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button bnViewFailureDetails;
        private Infragistics.Win.Misc.UltraButton bnAddMachine;
        private Infragistics.Win.Misc.UltraButton bnUncheckAll;
        private Infragistics.Win.Misc.UltraButton bnCheckAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel llFailure;
        private System.Windows.Forms.LinkLabel llSuccessful;
        /// <summary>
        /// Enabled with a 250 ms interval in InitializeComponent, so it ticks on the UI thread from
        /// the moment the form runs until it is disposed.
        /// </summary>
        private System.Windows.Forms.Timer tmUpdateStatus;
    }
}
