/*
 * Builds SQL text over the SERIE and QUESTANSWER tables, hands each query to a new ManagerBase,
 * and turns result rows into NodeTag objects. getModuleList supplies module names, and
 * S_getRealModuleId maps a name to its series' real id. That id filters ANSWER_ID_SOR in
 * ZNT_getQuestion, and each returned row's ANSWER_ID_REAL filters the next level down. Every
 * string value placed into a query passes through S_EscapeSql first.
 */
using System;
using System.Data;

using System.Linq;
using System.Collections;


namespace DemoTree
{
    class AnswerManager
    {
        #region String
        private NodeTag ZNT_CurrentQuestion;
        private ArrayList AL_NodeTag;
        private String S_Id_Current;
        #endregion
        #region Construct
        public AnswerManager()
        {
            ZNT_CurrentQuestion = null;
            AL_NodeTag = null;
            S_Id_Current  = "";

        }
        #endregion
        #region Generate Module

        /// <summary>
        /// Maps null to an empty string and doubles each single quote, so the value cannot end the
        /// quoted literal it is placed in: it's becomes it''s.
        /// </summary>
        private static String S_EscapeSql(String S_Value)
        {
            return (S_Value ?? "").Replace("'", "''");
        }

        public DataSet getModuleList()
        {
            ManagerBase ZB_Base = new ManagerBase();

            String S_SQLModule = "";
            // Each row has one column: the series name, ' : ', then the joined answer text. A row
            // reads like Module 3 : text, which FormCBD later splits on spaces. Series with
            // DISPLAY_ORDER 0 are left out.
            S_SQLModule += "SELECT SERIE.SERIE_NAME&' : '&QUESTANSWER.ANSWER_TEXT FROM SERIE ";
            S_SQLModule += "LEFT JOIN QUESTANSWER ";
            S_SQLModule += "ON SERIE.SERIE_ID_REAL = QUESTANSWER.ANSWER_ID_SOR ";
            S_SQLModule += "WHERE SERIE.DISPLAY_ORDER <> 0 ";
            S_SQLModule += "ORDER BY SERIE.DISPLAY_ORDER";

            DataSet DT_ModuleSet = ZB_Base.getModuleList(S_SQLModule);
            
            return DT_ModuleSet;
        }
        public String S_getRealModuleId(String S_Module)
        {

            ManagerBase ZB_Base = new ManagerBase();
            String S_ModuleSafe = S_EscapeSql(S_Module);
            // A name can match rows of several versions, and the subquery keeps only the highest
            // SERIE_VERSION. A name with no match returns no row.
            String SQL_GetMaxIdReal = "SELECT *  FROM SERIE  WHERE SERIE_NAME = '" + S_ModuleSafe + "'" + "   AND  SERIE_VERSION = "
           + "  (SELECT MAX(SERIE_VERSION) FROM SERIE WHERE SERIE_NAME = '" + S_ModuleSafe + "')";

            //// Get Id_ของ Serie (Id Real) มี  2 id ดังนั้น  จึงต้อง  ใช้ version สูงสุด
            String S_SerieIdRealCurrent = ZB_Base.S_GetRealModuleId(SQL_GetMaxIdReal);

            return S_SerieIdRealCurrent;
        }

        public DataTable ZNT_getQuestion(String S_RealId)
        {


            ManagerBase ZB_Base = new ManagerBase();
            // Children of a node are the rows whose ANSWER_ID_SOR equals that node's id, so one
            // call serves the series level and every deeper level.
            String SQL_Question = "SELECT * FROM QUESTANSWER   WHERE ANSWER_ID_SOR = '" + S_EscapeSql(S_RealId) + "' ";
            DataTable DT_Question = ZB_Base.S_GetRealObject(SQL_Question);


            return DT_Question;

        }
        public DataTable ZNT_getAnswer(String S_RealId)
        {


            ManagerBase ZB_Base = new ManagerBase();
            String SQL_Question = "SELECT * FROM QUESTANSWER   WHERE ANSWER_ID_SOR = '" + S_EscapeSql(S_RealId) + "' ";
            DataTable DT_Answer = ZB_Base.S_GetRealObject(SQL_Question);


            return DT_Answer;

        }

        public DataTable DT_getCondition(String S_RealId)
        {

           

            ManagerBase ZB_Base = new ManagerBase();
             // Same parent filter as ZNT_getQuestion, narrowed to rows carrying the hammer icon
             // string that EventManager holds as S_Icon_Hammer.
             String SQL_Condition = "select * from questanswer where answer_id_sor = '" + S_EscapeSql(S_RealId) + "'  and icon_text = 'urn:mindjet:JudgeHammer' ";
            DataTable DT_Condition = ZB_Base.S_GetRealObject(SQL_Condition);
            return DT_Condition;

        }
        /// <summary>
        /// Copies four columns of the row at index into a new NodeTag with the given status, and a
        /// DBNull cell becomes an empty string. The index must be within Rows or the indexer
        /// throws, so an empty table fails at index 0.
        /// </summary>
        public NodeTag NT_GenNode(DataTable DT_TableCurrent, int index, int status)
        {
            NodeTag NT_Node = null;
            String ZL_AnswerText = DT_TableCurrent.Rows[index]["ANSWER_TEXT"].ToString();
            String ZL_IconText = DT_TableCurrent.Rows[index]["ICON_TEXT"].ToString();
            String ZL_Answer_Id_Real = DT_TableCurrent.Rows[index]["ANSWER_ID_REAL"].ToString();
            String ZL_Answer_Id_Sor = DT_TableCurrent.Rows[index]["ANSWER_ID_SOR"].ToString();
            NT_Node = new NodeTag(ZL_AnswerText, ZL_IconText, ZL_Answer_Id_Real, ZL_Answer_Id_Sor, status);

            return NT_Node;
            

        }
        #endregion
    }


}
