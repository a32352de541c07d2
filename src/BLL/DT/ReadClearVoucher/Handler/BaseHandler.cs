/*
 * Reads the command element and its attribute strings from an import XML document.
 * ClearVoucherHandler builds on these helpers, and the class derives from OraBaseDAO, whose
 * members that subclass uses for queries and transactions.
 */
using System;
using System.Xml;

using LANDANEX.Framework.DAL;
using LANDANEX;

using Infragistics.Win.UltraWinToolbars;
using DDTek.Oracle;
using System.Xml.Xsl;
using LANDANEX.PT.RULE.VchSerialRule;

namespace LANDANEX.RP.BLL.DT.ReadClearVoucher.Handler
{
    public class BaseHandler : OraBaseDAO
    {
        /// <summary>
        /// 获取命令节点
        /// </summary>
        /// <param name="doc">Xml文档</param>
        /// <param name="nodeIndex">节点序号</param>
        /// <returns></returns>
        public XmlNode GetCommandNode(XmlDocument doc, int nodeIndex)
        {
            // Indexes the document's top-level children, not its root element, so with index 1 the
            // element must be the second child. Anything other than an element there raises
            // ArgumentException.
            XmlNode node = doc.ChildNodes[nodeIndex];
            if (node.NodeType != XmlNodeType.Element)
            {
                throw new ArgumentException("该属性不是元素节点!");
            }
            return node;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="attIndex">属性序号</param>
        /// <returns>属性值</returns>
        public string GetAttributeValue(XmlNode node, int attIndex)
        {
            // An index past the last attribute throws instead of returning an empty value.
            return node.Attributes[attIndex].Value;

        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="attName">属性名称</param>
        /// <returns>属性值</returns>
        public string GetAttributeValue(XmlNode node, string attName)
        {
            // An absent attribute makes the indexer return null, so reading Value throws
            // NullReferenceException instead of yielding an empty string.
            return node.Attributes[attName].Value;

        }

       
    }
}
