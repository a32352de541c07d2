// Stand-in for the HongXin report library's print event arguments (outside library, not in this repo):
// the module names them only as the argument types of its print delegates (VoucherPrint.cs).
using System;

namespace HongXin.TMS.DevLibrary
{
    public class BeforePrintArgs : EventArgs
    {
    }

    public class AfterPrintArgs : EventArgs
    {
    }

    public class BeforePrintOnePageArgs : EventArgs
    {
    }

    public class AfterPrintOnePageArgs : EventArgs
    {
    }

    public class PrintErrorArgs : EventArgs
    {
    }
}
