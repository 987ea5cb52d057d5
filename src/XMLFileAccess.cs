using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClsSTC_GLB;
using Ionic.Zip;

namespace ATW_System
{
    /// <summary>
    /// The language file's name and the unpacking of update packages (DotNetZip).
    /// </summary>
    public class XMLFileAccess
    {
        // The language file beside the exe, named by the preference's language number.
        private const string cs_LangXML = "Language{0}.xml";

        public string LanguageXMLFileName()
        {
            int li_Lang = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Language"].ToString());
            return Utils.PathCombine(Application.StartupPath, string.Format(cs_LangXML, li_Lang));
        }

        /// <summary>
        /// Extracts the archive into the folder, overwriting, and returns the names of its file
        /// entries as stored (an entry that climbs out with ".." is extracted inside the folder by
        /// DotNetZip, but keeps its name here). Null on failure, such as a wrong password.
        /// </summary>
        public List<string> UnZipFile(string ps_ZipFile, string ps_Folder, string ps_Password)
        {
            List<string> lst_Buf = new List<string>();
            try
            {
                using (ZipFile zf = ZipFile.Read(ps_ZipFile))
                {
                    if (!string.IsNullOrEmpty(ps_Password))
                        zf.Password = ps_Password;
                    foreach (ZipEntry ze in zf)
                    {
                        ze.Extract(ps_Folder, ExtractExistingFileAction.OverwriteSilently);
                        if (!ze.IsDirectory)
                            lst_Buf.Add(ze.FileName);
                    }
                }
            }
            catch (Exception)
            {
                lst_Buf = null;
            }
            return lst_Buf;
        }
    }
}
