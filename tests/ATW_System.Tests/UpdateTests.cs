/*
 * Tests the update jobs against a pyftpdlib server that serves a folder built fresh for each test.
 * The constructor loads the settings, moves the server address onto a free port and creates the
 * served folder. Each test writes server files, calls StartServer and then runs a job through
 * Answer, which closes the dialogs the job opens and records their text. Dispose stops the server
 * and deletes what the jobs left beside the program, so tests start clean because they run one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using ATW_System;
using ClsSTC_GLB;
using Ionic.Zip;
using Xunit;

// The update jobs set the shared update settings and show dialogs: no other test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ATW_System.Tests
{
    /// <summary>
    /// The update jobs against a real FTP server (pyftpdlib) serving a folder built per test. The
    /// settings file gives the server's address, user, password and folder; the port is a free one.
    /// </summary>
    public class UpdateTests : DbTestBase, IDisposable
    {
        /// <summary>
        /// Shared by the tests that start the update jobs.
        /// </summary>
        private readonly CommonModule CM = new CommonModule();
        private readonly string App = Application.StartupPath;
        private readonly string Root;
        private readonly string Host;
        private Process Server;

        public UpdateTests()
        {
            // Loads the settings file from the test output folder into the Utils statics used
            // below.
            new ClsIni().Read(AppDomain.CurrentDomain.BaseDirectory);
            // Binding to port 0 lets the system choose a free port; only the host part of the
            // configured address is kept.
            TcpListener l = new TcpListener(IPAddress.Parse(Utils._Server.Split(':')[0]), 0);
            l.Start();
            Utils._Server = Utils._Server.Split(':')[0] + ":" + ((IPEndPoint)l.LocalEndpoint).Port;
            // The listener is released so the server process can bind the same port.
            l.Stop();
            Root = Path.Combine(TempFolder, "server");
            // The served root holds the host path as a subfolder, so the jobs find their files
            // where the settings point.
            Host = Path.Combine(Root, Utils._HostPath);
            Directory.CreateDirectory(Host);
        }

        /// <summary>
        /// The server is stopped before the base cleanup, and the files and folders the jobs write
        /// beside the program are removed so the next test starts without them.
        /// </summary>
        public new void Dispose()
        {
            if (Server != null)
                Server.Kill();
            base.Dispose();
            foreach (string ls_fn in new[] { "ATW_UK.mdb", "ATW_Old.mdb", Utils._MenteFile, Utils._ATWArg, Utils._ATW_FTP, "ATW_FTP.record" })
                File.Delete(Path.Combine(App, ls_fn));
            foreach (string ls_Dir in new[] { "Image", Utils._TmpMdb, "TmpMD5" })
                if (Directory.Exists(Path.Combine(App, ls_Dir)))
                    Directory.Delete(Path.Combine(App, ls_Dir), true);
        }

        #region "Helpers"
        private void StartServer()
        {
            string[] ls_Srv = Utils._Server.Split(':');
            // Passes the host, port, served root, user and password to pyftpdlib, which serves the
            // root folder at that address.
            Server = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i {0} -p {1} -d \"{2}\" -u {3} -P {4}",
                ls_Srv[0], ls_Srv[1], Root, Utils._Userid, Utils._Pass)) { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read asynchronously so the server's log output cannot fill the
            // pipe and stall it.
            Server.BeginErrorReadLine();
            // Waits up to 100 tries of 100 ms (about ten seconds) and returns at the first
            // accepted connection. If none succeeds, it returns anyway and the job then fails to
            // connect.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient(ls_Srv[0], int.Parse(ls_Srv[1]))) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Runs the job while a timer on this (UI) thread answers each dialog it opens, Update_Form
        /// with pe_Answer and the others with OK, and collects what each one showed.
        /// </summary>
        private static T Answer<T>(DialogResult pe_Answer, List<string> pl_Seen, Func<T> pf_Job)
        {
            // A Forms timer ticks through the message loop of whichever modal dialog is open, so
            // it runs while the job is blocked in ShowDialog.
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Only modal forms not yet answered are taken, so each dialog is recorded
                    // once. ToList copies the set because answering closes forms and changes
                    // OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        // Mono's message box keeps its text in this field.
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Other forms are recorded as the text of all their controls joined with "
                        // | ", e.g. "Update_Form: Update the program now? … | Yes | No".
                        pl_Seen.Add(f.GetType().Name + ": " + (fi != null ? fi.GetValue(f) : string.Join(" | ", Utils.GetAllControls(f).Select(c => c.Text))));
                        // Setting DialogResult on a modal form closes it and returns that result
                        // to the job.
                        f.DialogResult = f is Update_Form ? pe_Answer : DialogResult.OK;
                    }
                };
                t.Start();
                return pf_Job();
            }
        }

        private int UpdateDatabases(List<string> pl_Seen, ProgressBar p_pgb = null)
        {
            // Runs the database update and always accepts its prompt.
            return Answer(DialogResult.Yes, pl_Seen, () => CM.Prefernce_MDB_DLL(Utils._dtPrefernce, new UnitConversion(p_pgb)));
        }

        /// <summary>A server MD5 list: file name and MD5 pairs.</summary>
        private void WriteList(int pi_Kind, params string[] ps_NameMd5)
        {
            System.Data.DataTable dt = new System.Data.DataTable("MD5Info");
            dt.Columns.Add("FileName");
            dt.Columns.Add("MD5");
            // Arguments come in name and hash pairs; kind 1 writes MD5Info1.xml in the served
            // folder.
            for (int i = 0; i < ps_NameMd5.Length; i += 2)
                dt.Rows.Add(ps_NameMd5[i], ps_NameMd5[i + 1]);
            dt.WriteXml(Path.Combine(Host, "MD5Info" + pi_Kind + ".xml"));
        }

        private static string Md5(string ps_File)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(ps_File))).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>A zip of entry name and source file pairs.</summary>
        private static void Zip(string ps_Zip, string ps_Password, params string[] ps_NameFile)
        {
            using (ZipFile zf = new ZipFile())
            {
                // The password is set before entries are added so that it applies to each entry.
                zf.Password = ps_Password;
                for (int i = 0; i < ps_NameFile.Length; i += 2)
                    zf.AddEntry(ps_NameFile[i], File.ReadAllBytes(ps_NameFile[i + 1]));
                zf.Save(ps_Zip);
            }
        }
        #endregion

        [Fact]
        public void Declined_NeitherDownloadsNorStartsTheUpdater()
        {
            List<string> l_Seen = new List<string>();
            // Declining the database prompt makes the job return 1.
            Assert.Equal(1, Answer(DialogResult.No, l_Seen, () => CM.Prefernce_MDB_DLL(Utils._dtPrefernce, new UnitConversion())));
            Answer(DialogResult.No, l_Seen, () => { CM.Run_VRFFTP(); return 0; });
            Assert.Equal(new[] { "Update_Form: Download and install the latest databases now? | Yes | No",
                "Update_Form: Update the program now? The program closes and the updater starts. | Yes | No" }, l_Seen);
            // Declining the program update writes no argument file for the updater.
            Assert.False(File.Exists(Path.Combine(App, Utils._ATWArg)));
        }

        [Fact]
        public void Prefernce_MDB_DLL_InstallsTheChangedDatabaseAndTheImages()
        {
            // The server's database: the seed with one text changed, packed with an entry that
            // climbs out of the folder; program files (.eee, .ddd) that are never copied.
            string ls_Seed = STC_GLB.mgo_Ini.mgs_Access;
            string ls_New = Path.Combine(TempFolder, "ATW_UK.mdb");
            File.Copy(ls_Seed, ls_New);
            // The open database is closed so that the next query opens the copy that mgs_Access
            // now names.
            Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = ls_New;
            Dba.executeQuery("UPDATE M_Language SET Message = 'New capacity' WHERE Msg_No = 27");
            // Closed again so the edited copy can be packed.
            Dba.MDB_Close();
            // The second entry points outside the extraction folder, and the assertions below
            // check that it never lands beside the program.
            Zip(Path.Combine(Host, "ATW_UK.mmm"), null, "ATW_UK.mdb", ls_New, "../climb.txt", ls_New);
            Zip(Path.Combine(Host, "Image.zzz"), null, "Image/Outdoor/O1.png", ls_Seed);
            File.WriteAllText(Path.Combine(Host, "ATW_FTP.eee"), "");
            File.WriteAllText(Path.Combine(Host, "Lib.ddd"), "");
            // The program files carry the hash "0", so they differ from any local file and are
            // offered for download.
            WriteList(1, "ATW_UK.mmm", Md5(ls_New), "ATW_FTP.eee", "0", "Lib.ddd", "0");
            WriteList(2, "Image.zzz", "0");
            // The local database in use: the seed beside the program.
            File.Copy(ls_Seed, Path.Combine(App, "ATW_UK.mdb"));
            STC_GLB.mgo_Ini.mgs_Access = Path.Combine(App, "ATW_UK.mdb");
            StartServer();

            List<string> l_Seen = new List<string>();
            ProgressBar pgb = new ProgressBar { Step = 1 };
            Assert.Equal(0, UpdateDatabases(l_Seen, pgb));
            // Only the update prompt appears, so the job showed no error.
            Assert.Single(l_Seen);
            Assert.Equal("New capacity", Dba.Get_Language(27));
            Assert.True(File.Exists(Path.Combine(App, "Image", "Outdoor", "O1.png")));
            // Neither the program files, the escaping entry nor the temporary download folder are
            // left behind.
            foreach (string ls_fn in new[] { "ATW_FTP.eee", "Lib.ddd", "climb.txt", "../climb.txt", Utils._TmpMdb })
                Assert.False(File.Exists(Path.Combine(App, ls_fn)) || Directory.Exists(Path.Combine(App, ls_fn)), ls_fn);
            // Six steps of the job and one for the local database hashed.
            Assert.Equal(7, pgb.Value);
        }

        [Fact]
        public void Prefernce_MDB_DLL_ShowsTheMaintenanceNotice()
        {
            // The mere presence of the maintenance file stops the job, and its text is shown in
            // the notice.
            File.WriteAllText(Path.Combine(Host, Utils._MenteFile), "Back on Monday.");
            StartServer();
            List<string> l_Seen = new List<string>();
            Assert.Equal(1, UpdateDatabases(l_Seen));
            // Index 1 follows the accepted prompt at index 0.
            Assert.Equal("UnderMaintenance_Form: The update server is under maintenance. | Back on Monday. | OK", l_Seen[1]);
        }

        [Fact]
        public void Prefernce_MDB_DLL_UnreachableServerOrMissingList_ShowsItsMessage()
        {
            List<string> l_Seen = new List<string>();
            // First with no server running, then with a server that has no list; both return -1
            // with the same message.
            Assert.Equal(-1, UpdateDatabases(l_Seen));
            StartServer();
            Assert.Equal(-1, UpdateDatabases(l_Seen));
            string ls_Msg = "MessageBoxForm: The update server could not be reached.";
            Assert.Equal(new[] { ls_Msg, ls_Msg }, l_Seen.Where(s => !s.StartsWith("Update_Form")));
        }

        [Fact]
        public void Compare_MD5File_MarksOnlyNewAndChangedFiles()
        {
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, Path.Combine(App, "ATW_UK.mdb"));
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, Path.Combine(App, "ATW_Old.mdb"));
            File.WriteAllText(Path.Combine(Host, "ATW_Old.mmm"), "changed");
            File.WriteAllText(Path.Combine(Host, "New.mmm"), "new");
            WriteList(1, "ATW_UK.mmm", Md5(STC_GLB.mgo_Ini.mgs_Access), "ATW_Old.mmm", "0", "New.mmm", "0");
            StartServer();
            FTP_Class ftp = new FTP_Class();
            Assert.Equal(0, ftp.Connect_FTPServer());
            // Comparing before any list is downloaded fails with -1.
            Assert.Equal(-1, ftp.Compare_MD5File(1));
            // Hashes the local files so they can be compared with the server list.
            ftp.Make_Host_MD5InfoFile(true, 1, new UnitConversion());
            Assert.Equal(0, ftp.DLL_MD5InfoFile(1));
            Assert.Equal(0, ftp.Compare_MD5File(1));
            // ATW_UK.mmm matches the local hash and is skipped. ATW_Old.mmm has a differing hash
            // and New.mmm has no local file, so only those two are downloaded.
            Assert.True(ftp.Server_MDB_DLL());
            ftp.Delete_DLLTempFolder();
            Assert.Equal(new[] { "ATW_Old.mmm", "New.mmm" }, Directory.GetFiles(Path.Combine(App, Utils._TmpMdb)).Select(Path.GetFileName).OrderBy(s => s));
        }

        [Fact]
        public void Run_VRFFTP_StartsTheUpdaterWithItsArgumentFile()
        {
            List<string> l_Seen = new List<string>();
            Answer(DialogResult.Yes, l_Seen, () => { CM.Run_VRFFTP(); return 0; });
            // Index 1 follows the accepted prompt. Without the updater file the job only reports
            // it.
            Assert.Equal("MessageBoxForm: ATW_FTP.exe was not found.", l_Seen[1]);

            // A stub script stands in as the updater and writes a record file of what it was
            // given.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Updater/ATW_FTP.sh"), Path.Combine(App, Utils._ATW_FTP));
            Utils._Status = 1;
            Form lf_Main = new Form();
            lf_Main.Show();
            Answer(DialogResult.Yes, l_Seen, () => { CM.Run_VRFFTP(); return 0; });
            // Application.Exit closed the open forms and posted the quit that ends the program;
            // the quit is taken up here, so that later dialogs still run.
            Application.DoEvents();
            Assert.True(lf_Main.IsDisposed);
            // Starting the updater resets the status to 0.
            Assert.Equal(0, Utils._Status);
            string ls_Rec = Path.Combine(App, "ATW_FTP.record");
            // The stub runs in its own process, so its record is awaited for up to about ten
            // seconds.
            for (int i = 0; i < 100 && !File.Exists(ls_Rec); i++)
                Thread.Sleep(100);
            string ls_Text = File.ReadAllText(ls_Rec);
            // The record begins with the argument file name, followed by that file's contents.
            Assert.StartsWith(Utils._ATWArg + "\n", ls_Text);
            Assert.Contains("<FTP_Server>" + Utils._Server + "</FTP_Server>", ls_Text);
            Assert.Contains("<LangXMLName>Language1.xml</LangXMLName>", ls_Text);
            Assert.Contains("<VRF_MDB>EU.mdb</VRF_MDB>", ls_Text);
        }

        [Fact]
        public void IsInsideFolder_RefusesASiblingWithALongerName()
        {
            MethodInfo mi = typeof(CommonModule).GetMethod("IsInsideFolder", BindingFlags.NonPublic | BindingFlags.Static);
            string ls_Base = Path.Combine(TempFolder, "App");
            Assert.True((bool)mi.Invoke(null, new object[] { Path.Combine(ls_Base, "x"), ls_Base }));
            // "App2" begins with the same characters as "App" but lies beside it, so a plain
            // prefix check would wrongly accept it.
            Assert.False((bool)mi.Invoke(null, new object[] { Path.Combine(TempFolder, "App2", "x"), ls_Base }));
        }

        [Fact]
        public void UnZipFile_ExtractsWithThePasswordAndFailsWithAWrongOne()
        {
            string ls_Zip = Path.Combine(TempFolder, "p.zip");
            string ls_Out = Path.Combine(TempFolder, "out");
            Zip(ls_Zip, "pw", "a.mdb", STC_GLB.mgo_Ini.mgs_Access, "sub/b.txt", STC_GLB.mgo_Ini.mgs_Access);
            XMLFileAccess xfa = new XMLFileAccess();
            // Entry names are returned in archive order, and the "sub" folder is created on
            // extraction.
            Assert.Equal(new List<string> { "a.mdb", "sub/b.txt" }, xfa.UnZipFile(ls_Zip, ls_Out, "pw"));
            Assert.Equal(Md5(STC_GLB.mgo_Ini.mgs_Access), Md5(Path.Combine(ls_Out, "sub", "b.txt")));
            // A wrong password gives null rather than an exception.
            Assert.Null(xfa.UnZipFile(ls_Zip, ls_Out, "wrong"));
        }
    }
}
