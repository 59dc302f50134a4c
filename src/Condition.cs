/*
 * Plain data holder: the constructor takes three strings and exposes each through a read/write
 * property with no checks, so nulls and empty values are kept as given.
 */
using System;

namespace DemoTree
{
    class Condition
    {
        private String S_Answer_Id_Sor;
        private String S_Condition;
        private String S_Link;

        public String getS_Answer_Id_Sor
        {
            get { return S_Answer_Id_Sor; }
            set { S_Answer_Id_Sor = value; }
        }

        public String getS_Condition
        {
            get { return S_Condition; }
            set { S_Condition = value; }
        }

        public String getS_Link
        {
            get { return S_Link; }
            set { S_Link = value; }
        }

        /// <summary>
        /// The parameters shadow the fields, so the assignments go through the properties to reach
        /// the fields.
        /// </summary>
        public Condition(String S_Answer_Id_Sor, String S_Condition, String S_Link)
        {
            getS_Answer_Id_Sor = S_Answer_Id_Sor;
            getS_Condition = S_Condition;
            getS_Link = S_Link;
        }
    }
}
