/*
 * Holds mutable static state shared program-wide without locking; TN_Root and AL_Stack start null
 * and must be assigned before use.
 */
using System.Windows.Forms;
using System.Collections;
namespace DemoTree
{
    public static class Global
    {
        public static TreeNode TN_Root = null;
        public static bool B_FirstTime = true;

        
        public static string S_QuestId = "";

        public static int CountCheckBox = 0;
        public static ArrayList AL_Stack = null;
        public static string S_Result = "";
        
    }
}
