using System;
using System.Windows.Forms;

namespace ATW_System
{
    /// <summary>
    /// Required heating capacity from the heated surface and the specific heat load.
    /// </summary>
    public class RequiredCapa_Form : Form
    {
        private const string cs_Todo = "RequiredCapa_Form is filled by the Solution screen issue.";

        public string Req_Capa;

        public RequiredCapa_Form() { throw new NotImplementedException(cs_Todo); }
    }
}
