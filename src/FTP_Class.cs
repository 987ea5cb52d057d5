using System;

namespace ATW_System
{
    /// <summary>
    /// Downloads database updates from the update server (FTP).
    /// </summary>
    public class FTP_Class
    {
        private const string cs_Todo = "FTP_Class is filled by the updates issue.";

        public int Connect_FTPServer() { throw new NotImplementedException(cs_Todo); }
        public void Make_Host_MD5InfoFile(bool pb_Local, int pi_Kind, UnitConversion uc) { throw new NotImplementedException(cs_Todo); }
        public int DLL_MD5InfoFile(int pi_Kind) { throw new NotImplementedException(cs_Todo); }
        public int Compare_MD5File(int pi_Kind) { throw new NotImplementedException(cs_Todo); }
        public bool Server_MDB_DLL() { throw new NotImplementedException(cs_Todo); }
        public void Delete_DLLTempFolder() { throw new NotImplementedException(cs_Todo); }
    }
}
