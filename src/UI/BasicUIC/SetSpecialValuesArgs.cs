/*
 * Carries a string-keyed dictionary of values plus a print page number as event data. The
 * dictionary can be replaced after construction through CtrlValues, while PrintPageSNO is fixed
 * once the object is built.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinEditors;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 可手动设置项目特殊的值
    /// </summary>
    public class SetSpecialValuesArgs : System.EventArgs
    {
        /// <summary>
        /// 需要手动设置的控件
        /// </summary>
        private Dictionary<string, Object> m_CtrlValues;

        /// <summary>
        /// 打印页码。第一页：mPrintPageSNO为1；另起页后：mPrintPageSNO应增加
        /// </summary>
        private int mPrintPageSNO;

        /// <summary>
        /// 需要手动设置的控件
        /// </summary>
        public Dictionary<string, Object> CtrlValues
        {
            get { return m_CtrlValues; }
            // The setter replaces the reference, so any code holding this same args object reads
            // the new dictionary afterwards.
            set { m_CtrlValues = value; }
        }

        /// <summary>
        /// 打印页码。第一页：mPrintPageSNO为1；另起页后：mPrintPageSNO应增加
        /// </summary>
        public int PrintPageSNO
        {
            get { return mPrintPageSNO; }
        }

        /// <summary>
        /// 初始化一个新创建的 SetSpecialValuesArgs 
        /// </summary>
        public SetSpecialValuesArgs(Dictionary<string, Object> ctrlValues, int printPageSNO)
        {
            mPrintPageSNO = printPageSNO;
            // Keeps the caller's dictionary reference as is, so entries changed through CtrlValues
            // also change the caller's dictionary; a null argument stays null.
            m_CtrlValues = ctrlValues;
        }

    }
}
