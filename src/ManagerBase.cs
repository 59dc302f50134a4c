/*
 * Runs caller-supplied SQL through one shared CommandData object. Two methods open a connection by
 * hand, read one column from the first row, and close again. The others pass the query to
 * CommandData and return its DataSet, or that set's first table.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace DemoTree
{
    class ManagerBase
    {
        /// <summary>
        /// This one CommandData, built in the constructor, is reused by every method, so all calls
        /// on a ManagerBase go through the same command object.
        /// </summary>
        CommandData command = null;

        public ManagerBase()
        {
            command = new CommandData();
        }
        /// <summary>
        /// มีไว้สำหรับดึงคำตอบที่ถูกต้อง เพื่อแสดงบน dropdownlist
        /// </summary>
        public string S_GetRealQuestId(string S_SqlQuery)
        {
            string RealQuestId = "";
            OleDbDataReader dr = null;
            try
            {
                command.OpenConnetionManual();
                dr = command.getReader(S_SqlQuery);
                // Only the first row is read. If the query returns no rows, or any step throws
                // into the empty catch, RealQuestId stays the empty string.
                if (dr.Read())
                {
                    RealQuestId = dr["ANSWER_ID_REAL"].ToString();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // The reader and the connection are closed on success and on failure alike.
                if (dr != null)
                {
                    dr.Close();
                }
                command.CloseConnectionManual();
            }
            return RealQuestId;
        }
        /// <summary>
        /// มีไว้สำหรับดึงos_id , composert_id ที่เป็นแบบทดสอบ เพื่อมาปรับปรุงชื่อ ในกรณีแบบทดสอบ
        /// </summary>
        public string S_GetRealModuleId(string S_SqlQuery)
        {
            string RealModuleId = "";
            OleDbDataReader dr = null;
            try
            {
                command.OpenConnetionManual();
                dr = command.getReader(S_SqlQuery);
                // As in S_GetRealQuestId, only the first row's SERIE_ID_REAL is taken. The result
                // stays empty when no row comes back or an exception is caught.
                if (dr.Read())
                {
                    RealModuleId = dr["SERIE_ID_REAL"].ToString();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                command.CloseConnectionManual();
            }
            return RealModuleId;
        }
        /// <summary>
        /// สำหรับดึง ข้อคำถาม , ข้อคำถาม ที่เมนูของระบบนี้ต้องการ แสดงบน datagridview
        /// </summary>
        public DataTable S_GetRealObject(string S_SqlQuery)
        {
            command.SetCommandText(S_SqlQuery);
            DataSet ds = command.ExecuteToDataSet();
            // Only the first table of the DataSet is returned. Unlike the reader methods, this
            // method catches no exceptions and makes no manual open or close calls.
            return ds.Tables[0];
        }
        public NodeTag ZNT_GetFirstQestion(string S_SqlQuery)
        {
            NodeTag NT_QuestionInfo = null;
            return NT_QuestionInfo;
        }
        public DataSet getModuleList(String strSql)
        {
            return command.reqDBQuery(strSql);
        }
    }
}
