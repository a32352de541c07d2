/*
 * Provides Oracle data access for report templates kept in the T_RPTEMPLATE table, along with
 * generic SQL helpers for subclasses. Each template method builds its SQL with the inherited
 * Schema prefix and positional ? markers. It then fills a DACParameters list in marker order and
 * runs the statement through the inherited DBAccess. The generic helpers record the failing SQL in
 * the exception through AddExceptionData before rethrowing. Both duplicate-name checks share the
 * private CheckRepeatName query, and the IRPBaseDAO members at the end forward schema, date and
 * transaction calls to the inherited base methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.Framework.DTO;
using System.Data;
using Raltetec.Tools.DAC;
using DDTek.Oracle;
using LANDANEX.RP.IDAL;
using LANDANEX.Framework.DAL;
using LANDANEX.RP.DAL;
using LANDANEX.RP.UI.BasicUIC;
namespace LANDANEX.RP.DAL
{
    /// <summary>
    /// DBAccess, Schema, GetSNO and the date and transaction methods are used here without being
    /// declared in this class, so they come from OraBaseDAO; the class itself holds no fields or
    /// state.
    /// </summary>
    class RPOraBaseDAL : OraBaseDAO, IRPBaseDAO
    {
        #region 供子类调用

        /// <summary>
        /// 查询表,返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable SelectDataBySQL(string sql)
        {
            try
            {
                // No parameters and an empty table name are passed, so the whole query, values
                // included, has to be inside sql.
                DataTable ret = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "");
                return ret;
            }
            catch (Exception ex)
            {
                // Puts the failing SQL text into ex.Data so handlers further up can see which
                // statement failed, then rethrows the same exception object.
                AddExceptionData(this, ex, "sql", sql);
                throw ex;
            }

        }

        /// <summary>
        /// 查询表,返回一个字符串
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string SelectStringBySQL(string sql)
        {
            try
            {
                return DBAccess.GetString(sql);
            }
            catch (Exception ex)
            {
                // Same pattern as SelectDataBySQL: the SQL is stored on the exception before it is
                // rethrown.
                AddExceptionData(this, ex, "sql", sql);
                throw ex;
            }
        }
        

        /// <summary>
        /// 查询表,返回一个整型
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int SelectIntBySQL(string sql)
        {
            try
            {
                return DBAccess.GetInteger(sql);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "sql", sql);
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="sql"></param>
        public void ExecuteSQL(string sql)
        {
            try
            {
                DBAccess.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "sql", sql);
                throw ex;
            }
        }

        #endregion

        #region
        /// <summary>
        /// Adds a parameter value to ex.Data under a key built as "Class.[Method].&lt;param&gt;".
        /// For example, this DAO, a failing method named GetString and "sql" give
        /// "LANDANEX.RP.DAL.RPOraBaseDAL.[GetString].&lt;sql&gt;".
        /// </summary>
        public void AddExceptionData(RPOraBaseDAL dao, Exception ex, string paraName, object ParaValue)
        {
            // Any failure while building or adding the key is swallowed, so the original exception
            // always continues unchanged. For example, a null ex or a second Add with an already
            // present key ends silently in the catch.
            try
            {
                //类全名
                string className = dao != null ? dao.GetType().FullName : "";
                //方法名
                string methodName = ex != null && ex.TargetSite != null ? ex.TargetSite.Name : "";
                //key 
                string key = string.Format("{0}.[{1}].<{2}>", className, methodName, paraName);

                // ParaValue is stored as given, so any object, including null, can be attached.
                ex.Data.Add(key, ParaValue);
            }
            catch
            {
                //忽略异常
            }
        }
        #endregion

        /// <summary>
        /// 查询表,返回一个整型
        /// </summary>
        /// <param name="sql"></param>
        public int GetIntegerBySql(string sql)
        {
            // Unlike SelectIntBySQL, a failure here propagates without the SQL being added to
            // ex.Data.
            return DBAccess.GetInteger(sql);
        }

        public void ExecuteNonQuery(string sql)
        {
            // Same as GetIntegerBySql: errors are not tagged with the SQL text.
            DBAccess.ExecuteNonQuery(sql);
        }

        #region IRPBaseDAO 成员

        /// <summary>
        /// 模板新增
        /// </summary>
        /// <returns></returns>
        public int InsertTemplate(RPTemplateDTO dto)
        {
            // Schema is written straight in front of the table name, so it has to be empty or
            // already end with its own separator.
            try
            {
                //先插入生成的数据记录
                string strSQL = string.Format(@"Insert Into {0}T_RPTEMPLATE(TEMPLATEID,TEMPLATENAME,TEMPLATETYPE,ISPUBLIC,CREATEUSER,TEMPLATECONTENT)
            values(?,?,?,?,?,?)", this.Schema);

                // Values bind to the positional ? markers, so the Add calls below must stay in the
                // same order as the column list in the INSERT.
                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                para = new OracleParameter("@TEMPLATEID", OracleDbType.Number);
                // The new TEMPLATEID comes from the inherited GetSNO rather than from
                // dto.TEMPLATEID. It is not written back to dto, so the caller cannot learn the
                // generated ID from this method.
                para.Size = 9; para.Scale = (byte)0; para.Value = this.GetSNO("s_rptemplate"); objPara.Add(para);
                para = new OracleParameter("@TEMPLATENAME", OracleDbType.VarChar);
                para.Size = 100; para.Value = dto.TEMPLATENAME; objPara.Add(para);
                para = new OracleParameter("@TEMPLATETYPE", OracleDbType.Number);
                para.Size = 2; para.Scale = (byte)0; para.Value = dto.TEMPLATETYPE; objPara.Add(para);
                para = new OracleParameter("@ISPUBLIC", OracleDbType.VarChar);
                para.Size = 4; para.Value = dto.ISPUBLIC; objPara.Add(para);
                para = new OracleParameter("@CREATEUSER", OracleDbType.Number);
                para.Size = 22; para.Value = dto.CREATEUSER; objPara.Add(para);
                // The template content is sent as LongRaw with no size set, so a byte array of any
                // length from dto is passed as is.
                para = new OracleParameter("@TEMPLATECONTENT", OracleDbType.LongRaw);
                para.Value = dto.TEMPLATECONTENT; objPara.Add(para);

                // Returns whatever DBAccess.ExecuteNonQuery reports for the insert.
                return DBAccess.ExecuteNonQuery(CommandType.Text, strSQL, objPara, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 模板修改
        /// </summary>
        /// <returns></returns>
        public int UpdateTemplateContent(int templateid, byte[] templatecontent)
        {
            try
            {
                string strSQL = string.Format(@"Update {0}T_RPTEMPLATE Set TEMPLATECONTENT=? Where TEMPLATEID = ?", this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                // TEMPLATECONTENT is added first because its ? comes before the WHERE marker;
                // swapping the two Add calls would bind the ID to the content column.
                para = new OracleParameter("@TEMPLATECONTENT", OracleDbType.LongRaw);
                para.Value = templatecontent; objPara.Add(para); 
                para = new OracleParameter("@TEMPLATEID", OracleDbType.Number);
                para.Value = templateid; objPara.Add(para);

                return DBAccess.ExecuteNonQuery(CommandType.Text, strSQL, objPara, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 模板改名或设置公开
        /// </summary>
        /// <returns></returns>
        public int UpdateTemplteNameOrPublic(int templateid, string templatename,string ispublic)
        {
            try
            {
                string strSQL = string.Format(@"Update {0}T_RPTEMPLATE Set TEMPLATENAME=?, ISPUBLIC=?  Where TEMPLATEID = ?", this.Schema);

                DACParameters objPara = new DACParameters();

                // Order of the Add calls follows the markers: name, then public flag, then the ID
                // in the WHERE clause.
                OracleParameter para = null;
                para = new OracleParameter("@TEMPLATENAME", OracleDbType.VarChar);
                para.Size = 100; para.Value = templatename; objPara.Add(para);
                para = new OracleParameter("@ISPUBLIC", OracleDbType.VarChar);
                para.Size = 4; para.Value = ispublic; objPara.Add(para);
                para = new OracleParameter("@TEMPLATEID", OracleDbType.Number);
                para.Value = templateid; objPara.Add(para);

                return DBAccess.ExecuteNonQuery(CommandType.Text, strSQL, objPara, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 模板删除
        /// </summary>
        /// <returns></returns>
        public int DeleteTemplate(int templateid)
        {
            try
            {
                string strSQL = string.Format(@"DELETE FROM {0}T_RPTEMPLATE  Where TEMPLATEID = ?", this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                // The single marker is the ID, so only rows with exactly this TEMPLATEID are
                // removed.
                para = new OracleParameter("@TEMPLATEID", OracleDbType.Number);
                para.Value = templateid; objPara.Add(para); 

                return DBAccess.ExecuteNonQuery(CommandType.Text, strSQL, objPara, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///检查是否有当前模板
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templatename"></param>
        /// <returns></returns>
        public bool CheckRepeatTemplate(int templatetype, string templatename)
        {
            try
            {
                DataTable CheckTable = new DataTable();
                // Every row with the same type and name counts, including the template being
                // edited itself; the three-argument overload is the one that ignores the
                // template's own row.
                CheckTable = CheckRepeatName(templatetype, templatename);

                if (CheckTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 检查是否有修改名字的重复名
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templatename"></param>
        /// <param name="templateid"></param>
        /// <returns></returns>
        public bool CheckRepeatTemplate(int templatetype, string templatename, int templateid)
        {
            try
            {
                DataTable CheckTable = new DataTable();
                CheckTable = CheckRepeatName(templatetype, templatename);

                // Only the first matching row is compared. Renaming template 5 to a name held only
                // by template 5 gives false, while a name held by template 7 gives true.
                if (CheckTable.Rows.Count > 0 && CheckTable.Rows[0]["TEMPLATEID"].ToString() != templateid.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 用户是否创建过同名报表
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templatename"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int CheckUserRepeatTemplate(int templatetype, string templatename, int userid)
        {
            try
            {
                // Unlike CheckRepeatName, this also matches on CREATEUSER, so the same name saved
                // by another user is not a hit.
                string strSQL = string.Format(@"select * from {0}t_rptemplate  where templatetype=? and templatename=? and CREATEUSER=?",this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                para = new OracleParameter("@TEMPLATETYPE", OracleDbType.Number);
                para.Size = 2; para.Value = templatetype; objPara.Add(para);
                para = new OracleParameter("@TEMPLATENAME", OracleDbType.VarChar);
                para.Size = 100; para.Value = templatename; objPara.Add(para);
                para = new OracleParameter("@CREATEUSER", OracleDbType.Number);
                para.Size = 22; para.Value = userid; objPara.Add(para);

                DataTable DT = DBAccess.ExecuteDataTable(CommandType.Text, strSQL, objPara, "t_rptemplate");
                int reportid=0;
                if (DT.Rows.Count > 0)
                {
                    // Returns the TEMPLATEID of the first matching row, or 0 when the user has no
                    // template with this type and name.
                    reportid = Convert.ToInt32(DT.Rows[0]["TEMPLATEID"].ToString());
                }
                return reportid;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 返回单个模板
        /// </summary>
        public RPTemplateDTO SelectTemplate(int templateid)
        {
            try
            {
                string strSQL = string.Format("Select * from {0}T_RPTEMPLATE where templateid=?", this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                para = new OracleParameter("@TEMPLATEID", OracleDbType.Number);
                para.Size = 9; para.Scale = (byte)0; para.Value = templateid; objPara.Add(para);

                // If no row has this ID, Rows[0] throws and the exception is rethrown to the
                // caller.
                DataTable tabenum1 = DBAccess.ExecuteDataTable(CommandType.Text, strSQL, objPara, "T_RPTEMPLATE");

                RPTemplateDTO temp = new RPTemplateDTO();
                // TEMPLATEID is copied from the argument rather than read back from the row.
                temp.TEMPLATEID = templateid;
                temp.TEMPLATENAME = tabenum1.Rows[0]["TEMPLATENAME"].ToString();
                temp.TEMPLATETYPE = Convert.ToInt32(tabenum1.Rows[0]["TEMPLATETYPE"].ToString());
                temp.ISPUBLIC = tabenum1.Rows[0]["ISPUBLIC"].ToString();
                temp.CREATEUSER = Convert.ToInt32(tabenum1.Rows[0]["CREATEUSER"].ToString());
                // The cast needs the column to hold a byte array; a DBNull content makes it throw
                // InvalidCastException.
                temp.TEMPLATECONTENT = (byte[])tabenum1.Rows[0]["TEMPLATECONTENT"];
                return temp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///返回当前用户可以看到的模板
        /// </summary>
        public List<RPTemplateDTO> SelectAllTemplate(int templatetype)
        {
            try
            {
                // Visibility is filtered in memory below, not in SQL, so every template of the
                // type is fetched, content included.
                string strSQL = string.Format("Select * from {0}T_RPTEMPLATE where TEMPLATETYPE=? order by TEMPLATENAME", this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                List<RPTemplateDTO> templist = new List<RPTemplateDTO>();
                para = new OracleParameter("@TEMPLATETYPE", OracleDbType.Number);
                para.Size = 2; para.Scale = (byte)0; para.Value = templatetype; objPara.Add(para);

                DataTable tabenum1 = DBAccess.ExecuteDataTable(CommandType.Text, strSQL, objPara, "T_RPTEMPLATE");

                int templateid;
                string ispublic;

                for (int i = 0; i < tabenum1.Rows.Count; i++)
                {
                    // templateid here holds the CREATEUSER value, which is compared with the
                    // logged-in user's ID.
                    templateid = Convert.ToInt32(tabenum1.Rows[i]["CREATEUSER"].ToString());
                    ispublic = tabenum1.Rows[i]["ISPUBLIC"].ToString();
                    // A row is kept when the current user created it or ISPUBLIC is exactly the
                    // string "是". Any other value hides templates of other users. Rows are
                    // appended in query order, so the result stays sorted by TEMPLATENAME.
                    if (templateid == LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID || ispublic=="是")
                    {
                        RPTemplateDTO temp = new RPTemplateDTO();
                        temp.TEMPLATEID = Convert.ToInt32(tabenum1.Rows[i]["TEMPLATEID"].ToString());
                        temp.TEMPLATENAME = tabenum1.Rows[i]["TEMPLATENAME"].ToString();
                        // TEMPLATETYPE comes from the argument, which equals the row value because
                        // the query filtered on it.
                        temp.TEMPLATETYPE = templatetype;
                        temp.ISPUBLIC = tabenum1.Rows[i]["ISPUBLIC"].ToString();
                        temp.CREATEUSER = Convert.ToInt32(tabenum1.Rows[i]["CREATEUSER"].ToString());
                        temp.TEMPLATECONTENT = (byte[])tabenum1.Rows[i]["TEMPLATECONTENT"];
                        templist.Add(temp);
                    }
                }

                return templist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 私有方法
        /// <summary>
        /// 检查是否有重复项
        /// </summary>
        /// <param name="templatetype"></param>
        /// <param name="templatename"></param>
        /// <returns></returns>
        private DataTable CheckRepeatName(int templatetype, string templatename)
        {
            try
            {
                // The name must match exactly as passed, and every matching row is returned so
                // callers can count rows or read TEMPLATEID.
                string strSQL = string.Format(@"select * from {0}t_rptemplate  where templatetype=? and templatename=?",this.Schema);

                DACParameters objPara = new DACParameters();

                OracleParameter para = null;
                para = new OracleParameter("@TEMPLATETYPE", OracleDbType.Number);
                para.Size = 2; para.Value = templatetype; objPara.Add(para);
                para = new OracleParameter("@TEMPLATENAME", OracleDbType.VarChar);
                para.Size = 100; para.Value = templatename; objPara.Add(para);

                DataTable CheckTable = DBAccess.ExecuteDataTable(CommandType.Text, strSQL, objPara, "t_rptemplate");
                return CheckTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion

        #region IRPBaseDAO 成员


        /// <summary>
        /// These explicit members are reachable only through an IRPBaseDAO reference. Inside them,
        /// this.Schema and the other calls resolve to the inherited class members, not back to
        /// these implementations, so they do not recurse.
        /// </summary>
        string IRPBaseDAO.Schema
        {
            get { return this.Schema; }
        }

        string IRPBaseDAO.GetCurDate()
        {
            return this.GetCurDate();
        }

        string IRPBaseDAO.GetCurDateTime()
        {
           return  this.GetCurDateTime();
        }

        void IRPBaseDAO.BeginTransaction()
        {
            // The transaction calls pass straight through, so any transaction state is held by the
            // base class rather than by this class.
            this.BeginTransaction();
        }

        void IRPBaseDAO.CommitTranction()
        {
            this.CommitTranction();
        }

        void IRPBaseDAO.RollbackTranction()
        {
            this.RollbackTranction();
        }

        #endregion
    }
}
