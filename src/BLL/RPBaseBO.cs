/*
 * Exposes a business layer over an IRPBaseDAO: raw SQL queries and commands, plus create, read,
 * update and delete of report templates. The DAO comes from RPDAOFactory or is passed in, and
 * every member goes through the RPBaseDAO property to reach it. Template writes turn a DAO result
 * of 0 into false with a message in errMsg. Non-zero results give true. Exceptions are rethrown to
 * the caller. The template read methods first attach their argument to the exception through
 * AddExceptionData.
 */
using System.Collections.Generic;
using System;
using System.Data;
using FarPoint.Win.Spread;
using FarPoint.Excel;

using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.DAL;


namespace LANDANEX.RP.BLL
{
    /// <summary>
    /// 基础BO
    /// </summary>
    internal class RPBaseBO:IRPManageService
    {
        //定义基础DAO
        private IRPBaseDAO rpBaseDAO;

        /// <summary>
        /// 获取BaseDAO
        /// </summary>
        protected IRPBaseDAO RPBaseDAO
        {
            get { return rpBaseDAO; }
        }
        
        /// <summary>
        /// 获取该系统的用户数据的Schema
        /// </summary>
        public string Schema
        {
            get
            {
                // Read from the DAO on each access, so the value follows whichever DAO this
                // instance holds.
                return RPBaseDAO.Schema;
            }
        }

        /// <summary>
        /// 初始化一个RPBaseBO。
        /// </summary>
        internal RPBaseBO()
        {
            // The default constructor takes its DAO from the factory. The other constructor uses
            // the DAO it is given as is.
            rpBaseDAO = RPDAOFactory.GetRPBaseDAO();
        }
        /// <summary>
        /// 使用指定的数据访问对象初始化一个RPBaseBO。
        /// </summary>
        /// <param name="rpBaseDAO">数据访问对象。</param>
        internal RPBaseBO(IRPBaseDAO rpBaseDAO)
        {
            this.rpBaseDAO = rpBaseDAO;
        }

        #region 执行SQL
        //根据SQL获取数据
        public DataTable FindDataBySQL(string sql)
        {
            try
            {
                return RPBaseDAO.SelectDataBySQL(sql);
            }
            catch (Exception e)
            {
             
                // The catch only rethrows, so callers receive the DAO's exception.
                throw e;
            }
        }
        //根据SQL获取String值
        public string FindStringBySQL(string sql)
        {
            try
            {
                return RPBaseDAO.SelectStringBySQL(sql);
            }
            catch (Exception e)
            {

                throw e;
            }
        }
        //根据SQL获取int值
        public int FindIntBySQL(string sql)
        {
            try
            {
                return RPBaseDAO.SelectIntBySQL(sql);
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        //执行insert,update的SQL
        public void ExecuteSQL(string sql)
        {
            // No error handling here, so any DAO exception goes straight to the caller.
            RPBaseDAO.ExecuteSQL(sql);
        }

        //添加异常数据
        public void AddExceptionData(RPBaseBO bo, Exception ex, string paraName, object ParaValue)
        {
            try
            {
                // A null bo gives an empty class name, and a missing TargetSite gives an empty
                // method name, so the key is still built.
                string className = bo != null ? bo.GetType().FullName : "";
                string methodName = ex != null && ex.TargetSite != null ? ex.TargetSite.Name : "";
                // Builds a key from class, method and parameter. For example, class "A.B", method
                // "M" and parameter "templateid" give "A.B.[M].<templateid>".
                string dataName = string.Format("{0}.[{1}].<{2}>", className, methodName, paraName);
                // If ex is null, or the key is already in ex.Data, Add throws. The empty catch
                // swallows that, so adding context never replaces the exception being reported.
                ex.Data.Add(dataName, ParaValue);   
            }
            catch
            { }
        }

        #endregion

        #region 模板操作

        /// <summary>
        /// A DAO result of 0 means nothing was saved. That is reported as false with errMsg set,
        /// not as an exception.
        /// </summary>
        public bool CreateTemplate(RPTemplateDTO dto,ref string errMsg)
            {
                try
                {
                    if (RPBaseDAO.InsertTemplate(dto) == 0)
                    {
                        errMsg = "保存模板文件出现错误！";
                        return false;
                             
                    }
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        //更新模板明细
        public bool UpdateTemplateContent(int templateid, Byte[] templatecontent, ref string errMsg)
            {
                try
                {
                    
                    // As with creation, 0 from the DAO means no template row was updated.
                    if (RPBaseDAO.UpdateTemplateContent(templateid, templatecontent) == 0)
                    {
                        errMsg = "更新模板明细出错！";
                        return false;

                    }
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        //更新模板名称或是否公用
        public bool UpdateTemplteNameOrPublic(int templatetype,int templateid, string templatename, string ispublic, ref string errMsg)
            {
                try
                {
                    // The duplicate-name check runs before the update, so a clashing name stops
                    // the write with nothing changed. The template id is passed along with the
                    // type and name.
                    if (RPBaseDAO.CheckRepeatTemplate(templatetype,templatename,templateid))
                    {
                        errMsg = "存在相同名称的模板文件，请重新输入名称！";
                        return false;
                    }
                    // Only reached when the name is unique for this type. A result of 0 is then
                    // reported as an update failure.
                    if (RPBaseDAO.UpdateTemplteNameOrPublic(templateid, templatename, ispublic) == 0)
                    {
                        errMsg = "更新模板名称或是否公用出错！";
                        return false;

                    }
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        //删除模板
        public bool DeleteTemplate(int templateid, ref string errMsg)
            {
                try
                {
                    // A result of 0 means nothing was deleted, for example when the id does not
                    // exist. That gives false, not an exception.
                    if (RPBaseDAO.DeleteTemplate(templateid) == 0)
                    {
                        errMsg = "删除模板文件出错！";
                        return false;

                    }
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        //获取模板的信息
        public RPTemplateDTO GetTemplateInfo(int templateid)
            {
                try
                {
                    return RPBaseDAO.SelectTemplate(templateid);
                }
                catch (Exception e)
                {
                    // Records templateid on the exception before rethrowing, so the failing id
                    // travels with the error.
                    AddExceptionData(this, e, "templateid", templateid);
                    throw e;
                }
            }

        //获取全部模板
        public List<RPTemplateDTO> QueryAllTemplate(int templatetype)
            {
                try
                {
                    return RPBaseDAO.SelectAllTemplate(templatetype);
                }
                catch (Exception e)
                {
                    // Records templatetype on the exception in the same way before rethrowing.
                    AddExceptionData(this, e, "templatetype", templatetype);
                    throw e;
                }
            }
        
        //通过模板类型，名称和操作员编码来判断模板是否重复
        public int CheckUserRepeatTemplate(int templatetype,string templatename,int userid)
            {
                try
                {
                    // Unlike the rename path, this returns the DAO's integer unchanged and leaves
                    // the caller to interpret it.
                    return RPBaseDAO.CheckUserRepeatTemplate(templatetype,templatename,userid);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        #endregion
    }
}
