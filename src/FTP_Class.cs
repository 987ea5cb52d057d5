using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Downloads database updates from the update server (FTP at Utils._Server with _Userid and
    /// _Pass, files under _HostPath). Each kind has an MD5 list, 1 the databases and packages, 2
    /// the image archive: a table of FileName (as the server holds it) and MD5, in XML. The server
    /// keeps its lists as MD5Info1.xml and MD5Info2.xml; the local lists name each local file as
    /// the server holds it: a database X.mdb comes in the package X.mmm, the Image folder in the
    /// image archive Image.zzz (its MD5 is taken over its files' names and MD5s).
    /// </summary>
    public class FTP_Class
    {
        #region "定数"
        private const string cs_TmpFolder = "TmpMD5";
        private const string cs_ServerList = "MD5Info{0}.xml";
        private const string cs_LocalList = "LocalMD5Info{0}.xml";
        private const string cs_Image = "Image";
        #endregion

        // Server files that Compare_MD5File marked for download.
        private List<string> glst_Marked = new List<string>();

        #region "接続"
        /// <summary>
        /// 0 connected, 1 the maintenance notice is on the server (downloaded beside the exe),
        /// -1 failure.
        /// </summary>
        public int Connect_FTPServer()
        {
            int li_Buf = 0;
            try
            {
                string ls_List;
                using (WebResponse res = make_Request("", WebRequestMethods.Ftp.ListDirectory).GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream()))
                    ls_List = sr.ReadToEnd();
                if (Array.IndexOf(ls_List.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries), Utils._MenteFile) >= 0)
                {
                    DLL_File(Utils._MenteFile, Utils.PathCombine(Application.StartupPath, Utils._MenteFile));
                    li_Buf = 1;
                }
            }
            catch (Exception)
            {
                li_Buf = -1;
            }
            return li_Buf;
        }
        #endregion

        #region "MD5リスト"
        /// <summary>
        /// Writes the MD5 list of the local files of a kind (pb_Local: the local side, the only
        /// list made here), stepping uc once per file.
        /// </summary>
        public void Make_Host_MD5InfoFile(bool pb_Local, int pi_Kind, UnitConversion uc)
        {
            DataTable dt_Buf = new DataTable("MD5Info");
            dt_Buf.Columns.Add("FileName", typeof(string));
            dt_Buf.Columns.Add("MD5", typeof(string));
            if (pi_Kind == 1)
            {
                foreach (string ls_fn in Directory.GetFiles(Application.StartupPath, "*.mdb"))
                {
                    dt_Buf.Rows.Add(Path.ChangeExtension(Path.GetFileName(ls_fn), enm_Extension.mmm.ToString()), get_MD5(File.ReadAllBytes(ls_fn)));
                    uc.IncreasePGB();
                }
            }
            else
            {
                string ls_Img = Utils.PathCombine(Application.StartupPath, cs_Image);
                List<string> lst_Files = new List<string>();
                new CommonModule().Get_AllFileName(ls_Img, ref lst_Files);
                lst_Files.Sort(StringComparer.Ordinal);
                StringBuilder sb = new StringBuilder();
                foreach (string ls_fn in lst_Files)
                {
                    sb.Append(ls_fn.Substring(ls_Img.Length).Replace('\\', '/')).Append(get_MD5(File.ReadAllBytes(ls_fn)));
                    uc.IncreasePGB();
                }
                if (Directory.Exists(ls_Img))
                    dt_Buf.Rows.Add(cs_Image + "." + enm_Extension.zzz.ToString(), get_MD5(Encoding.UTF8.GetBytes(sb.ToString())));
            }
            Directory.CreateDirectory(get_TmpFolder());
            dt_Buf.WriteXml(Utils.PathCombine(get_TmpFolder(), string.Format(cs_LocalList, pi_Kind)));
        }

        /// <summary>Downloads the server's list of a kind: 0 done, -1 failure.</summary>
        public int DLL_MD5InfoFile(int pi_Kind)
        {
            int li_Buf = 0;
            string ls_fn = string.Format(cs_ServerList, pi_Kind);
            try
            {
                DLL_File(ls_fn, Utils.PathCombine(get_TmpFolder(), ls_fn));
            }
            catch (Exception)
            {
                li_Buf = -1;
            }
            return li_Buf;
        }

        /// <summary>
        /// Marks the server files of a kind whose MD5 is not in the local list or differs from it:
        /// 0 done, -1 a list is missing.
        /// </summary>
        public int Compare_MD5File(int pi_Kind)
        {
            string ls_Local = Utils.PathCombine(get_TmpFolder(), string.Format(cs_LocalList, pi_Kind));
            string ls_Server = Utils.PathCombine(get_TmpFolder(), string.Format(cs_ServerList, pi_Kind));
            if (!File.Exists(ls_Local) || !File.Exists(ls_Server))
                return -1;
            Dictionary<string, string> dic_Local = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow dr in read_MD5List(ls_Local))
                dic_Local[dr["FileName"].ToString()] = dr["MD5"].ToString();
            foreach (DataRow dr in read_MD5List(ls_Server))
            {
                string ls_MD5;
                if (!dic_Local.TryGetValue(dr["FileName"].ToString(), out ls_MD5) || !string.Equals(ls_MD5, dr["MD5"].ToString(), StringComparison.OrdinalIgnoreCase))
                    glst_Marked.Add(dr["FileName"].ToString());
            }
            return 0;
        }
        #endregion

        #region "ダウンロード"
        /// <summary>Downloads the marked files into _TmpMdb: true when all arrived.</summary>
        public bool Server_MDB_DLL()
        {
            bool b_Buf = true;
            foreach (string ls_fn in glst_Marked)
            {
                try
                {
                    DLL_File(ls_fn, Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, ls_fn));
                }
                catch (Exception)
                {
                    b_Buf = false;
                }
            }
            return b_Buf;
        }

        public void Delete_DLLTempFolder()
        {
            if (Directory.Exists(get_TmpFolder()))
                Directory.Delete(get_TmpFolder(), true);
        }
        #endregion

        #region "内部"
        private string get_TmpFolder()
        {
            return Utils.PathCombine(Application.StartupPath, cs_TmpFolder);
        }

        private FtpWebRequest make_Request(string ps_File, string ps_Method)
        {
            string ls_Uri = "ftp://" + Utils._Server + "/" + (Utils._HostPath == "" ? "" : Utils._HostPath + "/") + ps_File;
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(ls_Uri);
            req.Credentials = new NetworkCredential(Utils._Userid, Utils._Pass);
            req.Method = ps_Method;
            return req;
        }

        private void DLL_File(string ps_File, string ps_Local)
        {
            using (WebResponse res = make_Request(ps_File, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream st = res.GetResponseStream())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ps_Local));
                using (FileStream fs = File.Create(ps_Local))
                    st.CopyTo(fs);
            }
        }

        private static DataRowCollection read_MD5List(string ps_fn)
        {
            DataSet ds_Buf = new DataSet();
            ds_Buf.ReadXml(ps_fn);
            // A list without rows is read as no table.
            if (ds_Buf.Tables.Count == 0)
                return new DataTable().Rows;
            return ds_Buf.Tables[0].Rows;
        }

        private static string get_MD5(byte[] p_Data)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(p_Data)).Replace("-", "").ToLowerInvariant();
        }
        #endregion
    }
}
