using System;
using System.Collections.Generic;

namespace ATW_System
{
    /// <summary>
    /// The language file's name and the unpacking of update packages (DotNetZip).
    /// </summary>
    public class XMLFileAccess
    {
        private const string cs_Todo = "XMLFileAccess is filled by the updates issue.";

        public string LanguageXMLFileName() { throw new NotImplementedException(cs_Todo); }
        public List<string> UnZipFile(string ps_ZipFile, string ps_Folder, string ps_Password) { throw new NotImplementedException(cs_Todo); }
    }
}
