/*
 * Builds the nodes of a WinForms tree and picks each node's ImageList index from the icon strings
 * carried by NodeTag objects. Root nodes go into the separate TD_BaseTree, while children are
 * attached under a given parent with their NodeTag stored in Tag. deleteNoneSelected reads those
 * tags back to prune siblings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace DemoTree
{
    class TreeDesignManager : TreeDesign
    {
        /// <summary>
        /// This is distinct from the TreeDesign this class inherits from; both constructors create
        /// it, and the second passes the image list on.
        /// </summary>
        public TreeDesign TD_BaseTree;


        public TreeDesignManager()
        {
            TD_BaseTree = new TreeDesign();
        }
        public TreeDesignManager(ImageList IL_image)
        {
            TD_BaseTree = new TreeDesign(IL_image);
        }

        
        /// <summary>
        /// The root node gets image index 4 and no Tag, so children created under it take the
        /// untagged branch of createChildNode.
        /// </summary>
        public TreeNode TrN_CreateNode(String S_NodeName)
        {
            TreeNode TN_BaseNode = new TreeNode(S_NodeName);
            TN_BaseNode.ImageIndex = 4;
            TN_BaseNode.SelectedImageIndex = 4;
            TN_BaseNode.ExpandAll();
            TD_BaseTree.Nodes.Add(TN_BaseNode);
            return TN_BaseNode;
            
        }

      

        /// <summary>
        /// The parent's icon is checked first. Under QuestionMark every child gets index 2. Under
        /// Check, a NoEntry child gets 1 and any other child gets 5. Under any other parent icon,
        /// the child's flag picks the index: red 9, green 7, yellow 10, purple 8, otherwise 4. For
        /// example, a FlagGreen child under a FlagRed parent gets 7.
        /// </summary>
        public TreeNode createChildNode(NodeTag ZNT_NodePara, TreeNode TrN_ParentNode)
        {
            TreeNode TN_ChildNode = new TreeNode(ZNT_NodePara.getS_Answer_Text);
            if (TrN_ParentNode.Tag != null)
            {
                NodeTag NT_Parent = (NodeTag)TrN_ParentNode.Tag;
                if (NT_Parent.getS_Icon_Text == "urn:mindjet:QuestionMark")
                {
                    TN_ChildNode.ImageIndex = 2;
                    TN_ChildNode.SelectedImageIndex = 2;
                }
                else if (NT_Parent.getS_Icon_Text == "urn:mindjet:Check")
                {
                    if (ZNT_NodePara.getS_Icon_Text == "urn:mindjet:NoEntry")
                    {
                        TN_ChildNode.ImageIndex = 1;
                        TN_ChildNode.SelectedImageIndex = 1;
                    }
                    else
                    {
                        TN_ChildNode.ImageIndex = 5;
                        TN_ChildNode.SelectedImageIndex = 5;
                    }
                }
                else
                {
                    if (ZNT_NodePara.getS_Icon_Text == "urn:mindjet:FlagRed")
                    {
                        TN_ChildNode.ImageIndex = 9;
                        TN_ChildNode.SelectedImageIndex = 9;
                    }
                    else if (ZNT_NodePara.getS_Icon_Text == "urn:mindjet:FlagGreen")
                    {
                        TN_ChildNode.ImageIndex = 7;
                        TN_ChildNode.SelectedImageIndex = 7;
                    }
                    else if (ZNT_NodePara.getS_Icon_Text == "urn:mindjet:FlagYellow")
                    {
                        TN_ChildNode.ImageIndex = 10;
                        TN_ChildNode.SelectedImageIndex = 10;
                    }
                    else if (ZNT_NodePara.getS_Icon_Text == "urn:mindjet:FlagPurple")
                    {
                        TN_ChildNode.ImageIndex = 8;
                        TN_ChildNode.SelectedImageIndex = 8;
                    }
                    else
                    {
                        TN_ChildNode.ImageIndex = 4;
                        TN_ChildNode.SelectedImageIndex = 4;
                    }
                }
            }
            else
            {
                // A parent with no Tag, such as a root from TrN_CreateNode, always gives index 4.
                TN_ChildNode.ImageIndex = 4;
                TN_ChildNode.SelectedImageIndex = 4;
            }
            
            // Storing the NodeTag lets later calls read its icon and id, both for this method's
            // grandchildren and for deleteNoneSelected.
            TN_ChildNode.Tag = ZNT_NodePara;
            TN_ChildNode.ExpandAll();
            TrN_ParentNode.Nodes.Add(TN_ChildNode);
            return TN_ChildNode;
        }

        public String S_ChangeImageNode(string S_Image)
        {
            String S_Icon = "";
            return S_Icon;
        }

        public TreeNode TN_SearchTree(string S_Answer_Id_Real)
        {
            TreeNode TN_Search = null;

           
            return TN_Search;
            
        }

        /// <summary>
        /// Removes each sibling whose getS_Answer_Id_Real differs from the selected node's, unless
        /// the parent's icon is Check. The casts expect the parent and every sibling to carry a
        /// NodeTag.
        /// </summary>
        public void deleteNoneSelected(TreeNode TN_Selected)
        {
            NodeTag NT_BaseNode = (NodeTag)TN_Selected.Tag;
            TreeNode TN_ParentNode = TN_Selected.Parent;
            int I_NumberNode = TN_ParentNode.Nodes.Count;
            NodeTag NT_ParentNode = (NodeTag)TN_ParentNode.Tag;

            if (NT_ParentNode.getS_Icon_Text != "urn:mindjet:Check")
            {
                // Removing nodes while j moves forward skips the node that slides into the freed
                // slot, so the scan is repeated once per original child. With children A, B and a
                // selected C, the first pass removes A and then checks C, and the second pass
                // removes B.
                for (int i = 0; i < I_NumberNode; i++)
                {
                    for (int j = 0; j < TN_ParentNode.Nodes.Count; j++)
                    {
                        NT_ParentNode = (NodeTag)TN_ParentNode.Nodes[j].Tag;
                        if (NT_BaseNode.getS_Answer_Id_Real != NT_ParentNode.getS_Answer_Id_Real)
                        {
                            TN_ParentNode.Nodes[j].Remove();
                        }
                    }
                }
            }
        }

       
    }
}
