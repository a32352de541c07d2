using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.DAL;
using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.BLL
{
    /// <summary>
    /// RP管理服务接口
    /// </summary>
    internal interface IRPManageService
    {
        /// <summary>
        /// 数据库架构
        /// </summary>
        string Schema { get; }

        /// <summary>
        /// 根据sql获取数据表
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>数据表</returns>
        DataTable FindDataBySQL(string sql);

        /// <summary>
        /// 根据sql获取字符型结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>字符型结果</returns>
        string FindStringBySQL(string sql);

        /// <summary>
        /// 根据sql获取整形型结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>整形型结果</returns>
        int FindIntBySQL(string sql);

        /// <summary>
        /// 根据SQL进行从新建、修改、删除
        /// </summary>
        /// <param name="sql">sql语句</param>
        void ExecuteSQL(string sql);

        /// <summary>
        /// 创建凭证模板
        /// </summary>
        /// <param name="dto">凭证模板模型</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>创建成功返回true，失败返回false</returns>
        bool CreateTemplate(RPTemplateDTO dto, ref string errMsg);

        /// <summary>
        /// 修改模板内容
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <param name="templatecontent">模板内容</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>修改成功返回true,失败返回false</returns>
        bool UpdateTemplateContent(int templateid, byte[] templatecontent, ref string errMsg);

        /// <summary>
        /// 修改模板部分属性
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <param name="templateid">模板ID</param>
        /// <param name="templatename">模板名称</param>
        /// <param name="ispublic">是否公用模板</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>修改成功返回true,失败返回false</returns>
        bool UpdateTemplteNameOrPublic(int templatetype, int templateid, string templatename,
            string ispublic, ref string errMsg);

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>删除成功返回true,失败返回false</returns>
        bool DeleteTemplate(int templateid, ref string errMsg);

        /// <summary>
        /// 检查是否有重名的模板
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <param name="templatename">模板名称</param>
        /// <param name="userid">用户ID</param>
        /// <returns>0-无重复，负整数-重复公共模板，正整数-重复个人模板</returns>
        int CheckUserRepeatTemplate(int templatetype, string templatename, int userid);

        /// <summary>
        /// 查询模板的基本信息
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <returns>凭证模型</returns>
        RPTemplateDTO GetTemplateInfo(int templateid);

        /// <summary>
        /// 查询所有的这类模板
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <returns>凭证模型集合</returns>
        List<RPTemplateDTO> QueryAllTemplate(int templatetype);


    }
}
