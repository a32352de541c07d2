// Stand-in for the host platform's business form base class (outside code, not in this repo), written
// from the module's forms: the platform creates a module form, sets the menu's settings on it, shows it.
using System.Windows.Forms;

namespace LANDANEX.Framework.UI.BussinessBaseForm
{
    public class BaseForm : Form
    {
        public int MenuID { get; set; }
        public int ACFunctionID { get; set; }
        public int MainBillTypeID { get; set; }
        public string Para1 { get; set; }
        public string Para2 { get; set; }
        public string Para3 { get; set; }
        public string Para4 { get; set; }
        public int CurRow { get; set; }
    }
}
