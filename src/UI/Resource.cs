/*
 * Holds the payment module's user-facing message texts as compile-time string constants. Each name
 * pairs an ERROR or INFO kind with a module prefix and a numeric code.
 */
namespace LANDANEX.RP.UI
{
    /// <summary>
    /// 收付款模块的提示信息
    /// </summary>
    internal static class Resource
    {
        public const string AppTitle = "收付款管理";

        public const string ERROR_RP_10001 = "加载窗体时出现错误！";
        public const string INFO_RP_10003 = "当前不是新增或修改状态，无需保存！";

        public const string ERROR_PV_61001 = "取消操作时出现错误！";
        public const string ERROR_PV_61002 = "显示明细数据时出现错误！";
        public const string ERROR_PV_61003 = "切换待办和已办单据时出现错误！";
        public const string ERROR_PV_61005 = "关闭窗体时出现错误！";
        public const string ERROR_PV_61006 = "新增单据时出现错误！";
        public const string ERROR_PV_61007 = "加载来源单据选择窗体时出现错误！";
        public const string ERROR_PV_61008 = "执行来源单据选择操作时出现错误！";
        public const string ERROR_PV_61009 = "选择来源单据时出现错误！";
        public const string ERROR_PV_61010 = "查询来源单据时出现错误！";
        public const string ERROR_PV_61011 = "勾选来源单据时出现错误！";
        /// <summary>
        /// The {0} placeholder must be filled with string.Format before display, or the braces show
        /// literally.
        /// </summary>
        public const string ERROR_PV_61012 = "保存{0}时出现错误！";
        public const string ERROR_PV_61013 = "编辑单元格时出现错误！";

        /// <summary>
        /// The INFO texts are confirmation questions or notices, while the ERROR texts report a
        /// failed action.
        /// </summary>
        public const string INFO_PV_61001 = "确定要放弃新增的单据吗？";
        public const string INFO_PV_61002 = "确定要放弃对单据的修改吗？";
        /// <summary>
        /// This text and the two after it also take one {0} argument.
        /// </summary>
        public const string INFO_PV_61003 = "新增的{0}尚未保存，确定要关闭吗？";
        public const string INFO_PV_61004 = "修改的{0}尚未保存，确定要关闭吗？";
        public const string INFO_PV_61005 = "请先保存或取消正在编辑的{0}！";
        public const string INFO_PV_61006 = "只有在新增状态下才能选择来源单据！";
        public const string INFO_PV_61007 = "新增的单据尚未保存，是否放弃新增并继续？";
        public const string INFO_PV_61008 = "修改的单据尚未保存，是否放弃修改并继续？";
    }
}
