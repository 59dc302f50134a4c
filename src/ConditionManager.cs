/*
 * Collects Condition records (source id, condition text, link) in a list and picks a link by
 * testing a number against each record's condition. InsertAL_Condition appends to the list that
 * AL_getArraylist hands out directly, so callers share and can change that same list.
 * S_DevideCondition accepts any such list together with a number and scans it in order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DemoTree
{
    class ConditionManager
    {
        private String S_NodeName;
        private int i_MaxCountClick;
       /// <summary>
       /// Shared by InsertAL_Condition and AL_getArraylist; nothing in this class clears it, so
       /// entries accumulate for the object's lifetime.
       /// </summary>
       private ArrayList AL_Condition;
       


        public ConditionManager()
        {
            S_NodeName = "";
            i_MaxCountClick = 0;   
            AL_Condition = new ArrayList();

        }
        /// <summary>
        /// สร้างที่เก็บ ArrayList Condition  ของ  Answer  ทั้งหมด
        /// </summary>
        /// <param name="S_Answer_Id_Sor"></param>
        /// <param name="S_Condition"></param>
        /// <param name="S_Link"></param>
        public void InsertAL_Condition(String S_Answer_Id_Sor,String S_Condition,String S_Link)
        {
            Condition C_Condition = new Condition(S_Answer_Id_Sor, S_Condition, S_Link);
            AL_Condition.Add(C_Condition);
           


        }

        public ArrayList AL_getArraylist()
        {
            return AL_Condition;
        }

        /// <summary>
        /// ใช้สำหน้ารับ AL_Condition ทั้งหมดมา List เป็นรายรายการ  หลังจากนั้นรับ (number)  ที่ Max สุด มาเปรียบเทียบ หา link สุดท้ายว่า 
        /// อันใหนตรงกันให้ สามารถ Link ต่อ เพือ ไปยัง question ใหม่ได้
        /// </summary>
        /// <param name="ConditionAll"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public String S_DevideCondition(ArrayList ConditionAll, int number)
        {
            // Overwritten by each matching condition, so the last match in list order wins. With
            // no match or an empty list the result stays empty.
            String S_Link = "";
            for (int i =0; i< ConditionAll.Count; i++)
            {
                 Condition ZC_Condition  = (Condition)ConditionAll[i];
                // Trimmed text must start with >, >=, <, <= or = and then an integer. A lone > or
                // < fails at index 1, and empty text fails at index 0.
                String S_Current_Condition = ZC_Condition.getS_Condition.Trim();
                String S_Symbol = "";
                int i_Start = 0;
                int i_number = 0;
                // The second character decides between the one- and two-character operators.
                if (S_Current_Condition[0] == '>')
                {
                    if (S_Current_Condition[1] == '=')
                    {
                        S_Symbol = ">=";
                        i_Start = 2;

                    }
                    else
                    {
                        S_Symbol = ">";
                        i_Start = 1;


                    }
                }
                else if (S_Current_Condition[0] == '<')
                {
                    if (S_Current_Condition[1] == '=')
                    {
                        S_Symbol = "<=";
                        i_Start = 2;

                    }
                    else
                    {
                        S_Symbol = "<";
                        i_Start = 1;


                    }

                }
                else if (S_Current_Condition[0] == '=')
                {
                    S_Symbol = "=";
                    i_Start = 1;

                }
                else
                {

                }
                // Skips one space after the operator. An unknown first character leaves i_Start at
                // 0 and S_Symbol empty, so text such as 5 parses but matches no branch.
                if (S_Current_Condition[i_Start] == ' ')
                {
                    i_Start++;

                }
                // A non-numeric tail throws FormatException out of the loop. Example: ">= 10"
                // gives >=, i_Start 2, then 3, i_number 10, and number 12 takes this condition's
                // link.
                i_number = int.Parse(S_Current_Condition.Substring(i_Start));

                // Each test puts number on the left, so "< 5" means number is less than 5.
                if (S_Symbol == "<")
                {
                    if (number < i_number)
                    {
                        S_Link = ZC_Condition.getS_Link;
                    }
                }
                else if(S_Symbol == ">")
                {
                    if (number > i_number)
                    {
                        S_Link = ZC_Condition.getS_Link;

                    }

                }
                else if (S_Symbol == "=")
                {
                    if (number == i_number)
                    {
                        S_Link = ZC_Condition.getS_Link;

                    }

                }
                else if (S_Symbol == ">=")
                {
                    if (number >= i_number)
                    {
                        S_Link = ZC_Condition.getS_Link;

                    }

                }
                else if (S_Symbol == "<=")
                {
                    if (number <= i_number)
                    {
                        S_Link = ZC_Condition.getS_Link;

                    }

                }
               
            }
            return S_Link;

        }

        public String S_DecisionCondition()
        {
           
            String S_Decision = "";
            return S_Decision;

        }



    }



}
