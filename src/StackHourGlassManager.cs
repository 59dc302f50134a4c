using System;

namespace DemoTree
{
    /// <summary>
    /// The history of visited steps is kept in Global.AL_Stack, which is shared through Global
    /// rather than held by this class.
    /// </summary>
    class StackHourGlassManager
    {
        public StackHourGlassManager()
        {

        }


        /// <summary>
        /// O_TreeNode must be a TreeNode, or the cast throws.
        /// </summary>
        public void push(Object O_TreeNode, NodeTag NT_NodeTag)
        {
            HourGlass HG_HourGLass = new HourGlass();
            HG_HourGLass.Get_TN_Parent = (System.Windows.Forms.TreeNode)O_TreeNode;
            HG_HourGLass.Get_NT_Node = NT_NodeTag;
            Global.AL_Stack.Add(HG_HourGLass);
        }

        /// <summary>
        /// Removes the newest entry and returns it. On an empty stack the index is -1, which
        /// throws.
        /// </summary>
        public HourGlass pop()
        {
            HourGlass HG_HourGLass = (HourGlass)Global.AL_Stack[Global.AL_Stack.Count - 1];
            Global.AL_Stack.RemoveAt(Global.AL_Stack.Count - 1);
            return HG_HourGLass;
        } 
       
    }
}
