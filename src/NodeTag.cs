/*
 * Holds one QUESTANSWER row's text, icon, own id, parent id and a status number, and serves as a
 * tree node's tag. Each property reads and writes one private field, and the constructor sets all
 * five through those properties.
 */
using System;

namespace DemoTree
{
    class NodeTag 
    {
        private String S_Answer_Text;
        private String S_Icon_Text;
        private String S_Answer_Id_Real;
        /// <summary>
        /// Holds the parent's Id_Real, or the series' real id for top-level rows, because children
        /// are found by matching ANSWER_ID_SOR.
        /// </summary>
        private String S_Answer_Id_Source;
        /// <summary>
        /// Passed in by NT_GenNode's callers, and every call in FormCBD passes 1.
        /// </summary>
        private int i_Status_Answer; 

      

        public string getS_Answer_Text { get => S_Answer_Text; set => S_Answer_Text = value; }
        public string getS_Icon_Text { get => S_Icon_Text; set => S_Icon_Text = value; }
        public string getS_Answer_Id_Real { get => S_Answer_Id_Real; set => S_Answer_Id_Real = value; }
        public string getS_Answer_Id_Source { get => S_Answer_Id_Source; set => S_Answer_Id_Source = value; }
        public int getI_Status_Answer { get => i_Status_Answer; set => i_Status_Answer = value; }
      

        /// <summary>
        /// จะต้อง สร้าง ตัว NodeTag  เพื่อ เป็นตัวรับ ค่าจาก AnswerManager ขส
        /// </summary>

        public NodeTag(String S_Answer_Text,String S_Icon_Text, String S_Answer_Id_Real,String S_Answer_Id_Source,int i_Status_Answer)
        {
            this.getS_Answer_Text = S_Answer_Text;
            this.getS_Icon_Text = S_Icon_Text;
            this.getS_Answer_Id_Real = S_Answer_Id_Real;
            this.getS_Answer_Id_Source = S_Answer_Id_Source;
            this.getI_Status_Answer = i_Status_Answer;


        }


    }
}
