/*
 * Data holder that pairs a voucher definition with the ids of preceding types, a source type, a
 * generation type and a type name. Every property is a plain get/set with no validation. The
 * constructor starts PreWFDescList as an empty list so callers can add ids without a null check.
 */
using System.Collections.Generic;
using LANDANEX.VM.Model;

namespace LANDANEX.RP.UI.DV.UIC
{
    class WFDescToVoucherDesc
    {
        private List<int> preWFDescList;//前置类型编号
        private VmVoucherDefine voucherDefine;//单据Model
        private string sourceSumUIC;//来源单据类型
        private string billGenType;//单据生成类型        
        private string typeName;//单据类型
        /// <summary>
        /// 前置类型编号
        /// </summary>
        public List<int> PreWFDescList
        {
            get
            {
                return this.preWFDescList;
            }
            set
            {
                // Any list can be assigned, including null, after which the getter returns null.
                this.preWFDescList = value;
            }
        }
        /// <summary>
        /// 单据Model
        /// </summary>
        public VmVoucherDefine VoucherDefine
        {
            get
            {
                return this.voucherDefine;
            }
            set
            {
                this.voucherDefine = value;
            }
        }
        /// <summary>
        /// 来源单据类型
        /// </summary>
        public string SourceSumUIC
        {
            get
            {
                return this.sourceSumUIC;
            }
            set
            {
                this.sourceSumUIC = value;
            }
        }
        /// <summary>
        /// 单据生成类型
        /// </summary>
        public string BillGenType
        {
            get
            {
                return this.billGenType;
            }
            set
            {
                this.billGenType = value;
            }
        }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }

        public WFDescToVoucherDesc()
        {
            // Starts empty, so a new instance reports no preceding types until ids are added.
            this.preWFDescList = new List<int>();
        }
    }
}
