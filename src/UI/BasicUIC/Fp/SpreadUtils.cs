namespace LANDANEX.RP.UI.BasicUIC.Fp
{
    /// <summary>
    /// 凭证表格的类型编号（与 FpSpreadStyle 的表格类型一致）。
    /// </summary>
    internal static class SpreadUtils
    {
        /// <summary>
        /// 主单表格
        /// </summary>
        public const int V_MAIN = 1;

        /// <summary>
        /// 明细表格
        /// </summary>
        public const int V_DETAIL = 2;
    }
}
