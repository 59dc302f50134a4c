/*
 * Pairs a tree node with a NodeTag; StackHourGlassManager pushes such pairs onto Global.AL_Stack
 * and pops them newest first.
 */
using System.Windows.Forms;

namespace DemoTree
{
    class HourGlass
    {
        private TreeNode TN_Parent;
        private NodeTag NT_Node;

        public TreeNode Get_TN_Parent
        {
            get { return TN_Parent; }
            set { TN_Parent = value; }
        }

        public NodeTag Get_NT_Node
        {
            get { return NT_Node; }
            set { NT_Node = value; }
        }
    }
}
