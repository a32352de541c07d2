using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.IDAL
{
    /// <summary>
    /// 基础IDALservice
    /// </summary>
    internal interface IRPBaseDAO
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
        DataTable SelectDataBySQL(string sql);

        /// <summary>
        /// 根据sql获取字符型结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>字符型结果</returns>
        string SelectStringBySQL(string sql);

        /// <summary>
        /// 根据sql获取整形型结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>整形型结果</returns>
        int SelectIntBySQL(string sql);

        /// <summary>
        /// 根据SQL进行从新建、修改、删除
        /// </summary>
        /// <param name="sql">sql语句</param>
        void ExecuteSQL(string sql);

        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <returns>当前时间</returns>
        string GetCurDate();

        /// <summary>
        /// 获取服务器当前时间(精确到秒)
        /// </summary>
        /// <returns>当前时间</returns>
        string GetCurDateTime();

        /// <summary>
        /// 开始事务
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// 提交事务
        /// </summary>
        void CommitTranction();

        /// <summary>
        /// 回滚事务
        /// </summary>
        void RollbackTranction();

        /// <summary>
        /// 根据sql获取整数结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>整数结果</returns>
        int GetIntegerBySql(string sql);

        /// <summary>
        /// 执行不返回结果的sql
        /// </summary>
        /// <param name="sql">sql语句</param>
        void ExecuteNonQuery(string sql);

        /// <summary>
        /// 插入凭证模板
        /// </summary>
        /// <param name="dto">凭证基础数据</param>
        /// <returns>成功返回1，失败返回0</returns>
        int InsertTemplate(RPTemplateDTO dto);

        /// <summary>
        /// 修改模板内容
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <param name="templatecontent">模板内容</param>
        /// <returns>成功返回1，失败返回0</returns>
        int UpdateTemplateContent(int templateid, byte[] templatecontent);

        /// <summary>
        /// 修改模板部分属性
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <param name="templatename">模板名称</param>
        /// <param name="ispublic">是否公用模板</param>
        /// <returns>成功返回1，失败返回0</returns>
        int UpdateTemplteNameOrPublic(int templateid, string templatename, string ispublic);

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateid">模板ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int DeleteTemplate(int templateid);

        /// <summary>
        /// 是否重名
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <param name="templatename">模板名称</param>
        /// <returns>是否有重名的公共模板,true-有重名</returns>
        bool CheckRepeatTemplate(int templatetype, string templatename);

        /// <summary>
        /// 是否重名
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <param name="templatename">模板名称</param>
        /// <param name="templateid">公共模板ID</param>
        /// <returns>是否有重名的其他公共模板,true-有重名</returns>
        bool CheckRepeatTemplate(int templatetype, string templatename,int templateid);

        /// <summary>
        /// 是否重名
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
        RPTemplateDTO SelectTemplate(int templateid);

        /// <summary>
        /// 查询所有的这类模板
        /// </summary>
        /// <param name="templatetype">模板类型</param>
        /// <returns>凭证模型集合</returns>
        List<RPTemplateDTO> SelectAllTemplate(int templatetype);

    }
}
