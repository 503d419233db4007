/*
 * Builds a network tree from a flat list of ZigBeeInfo records by matching each record's parent
 * network address to an existing node's MY address. CreateNodeTree picks or makes up a coordinator
 * root. It then sweeps the remaining records repeatedly, attaching each one whose parent is
 * already in the tree and adding it to the searchable node list. Child arrays grow one element at
 * a time through AddChild.
 */
namespace ZigBeeOp.ZigBee
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    
    /// <summary>
    /// Zigbee网路节点，ZigBee网路拓扑
    /// </summary>
    public class ZigBeeNode
    {
        public ZigBeeInfo Information; // 本节点讯息
        public ZigBeeNode[] Child; // 本节点的子节点

        public ZigBeeNode()
        {
        }

        public ZigBeeNode(ZigBeeInfo info)
        {
            this.Information = info;
        }

        /// <summary>
        /// DeviceType "C" gives Coordinator and "R" gives Router; "E", null or any other value
        /// gives EndDevice. Throws if Information is null.
        /// </summary>
        public enumNodeType Type
        {
            get
            {
                enumNodeType nt = enumNodeType.EndDevice;
                switch (this.Information.DeviceType)
                {
                    case "C":
                        nt = enumNodeType.Coordinator;
                        break;
                    case "R":
                        nt = enumNodeType.Router;
                        break;
                    case "E":
                        nt = enumNodeType.EndDevice;
                        break;
                }
                return nt;
            }
        }

        /// <summary>
        /// Copies the current children into a list, appends the new node, and replaces the array.
        /// Child stays null until the first child is added.
        /// </summary>
        private void AddChild(ZigBeeNode node)
        {
            ArrayList list = null;
            if (this.Child == null)
            {
                list = new ArrayList();
            }
            else
            {
                list = new ArrayList(this.Child);
            }
            list.Add(node);
            this.Child = (ZigBeeNode[])list.ToArray(typeof(ZigBeeNode));
        }

        /// <summary>
        /// 判斷該節點是否為父節點
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool IsChild(ZigBeeInfo info)
        {
            // info is the candidate child. Addresses are compared as hex numbers, so "0" and
            // "0000" match. Two records that both report parent "FFFE" also match, compared as
            // exact text. Any exception gives false.
            try
            {
                int parentNetworkAddress = Convert.ToInt32(info.ParentNetworkAddress, 16);
                int myNetworkAddress = Convert.ToInt32(this.Information.MY, 16);

                if (parentNetworkAddress == myNetworkAddress)
                {
                    return true;
                }
                if (info.ParentNetworkAddress == "FFFE" && this.Information.ParentNetworkAddress == "FFFE")
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }


        /// <summary>
        /// A null array throws, and an empty array gives null.
        /// </summary>
        public static ZigBeeNode CreateNodeTree(ZigBeeInfo[] infos)
        {
            if (infos.Length == 0)
            {
                return null;
            }
            ArrayList treeList = new ArrayList();
            ArrayList infoList = new ArrayList(infos);
            ZigBeeNode root = GetRootNode(infoList); // 建立全樹的Root node
            treeList.Add(root);

            // Runs at most as many passes as records remain. Each pass walks backward so
            // RemoveAt(j) does not shift unvisited items. Example: with records C, R (MY 1234,
            // parent 0000) and E (parent 1234) in that order, pass one skips E because R is not
            // yet in the tree, then attaches R under the root. Pass two attaches E under R.
            // Records whose parent never appears are left out of the tree.
            for (int i = infoList.Count; infoList.Count > 0 && i > 0; i--)
            {
                for (int j = infoList.Count - 1; j >= 0; j--)
                {
                    ZigBeeInfo info = (ZigBeeInfo)infoList[j];
                    // GetParent returns the first matching node in insertion order, so the root
                    // wins when several nodes match.
                    ZigBeeNode pNode = GetParent(treeList, info);
                    if (pNode != null) // 如果有創造出新的樹結構，則移除
                    {
                        ZigBeeNode newNode = new ZigBeeNode(info);
                        pNode.AddChild(newNode);
                        treeList.Add(newNode);
                        infoList.RemoveAt(j);
                    }
                }
            }
            return root;
        }

        private static ZigBeeNode GetParent(ArrayList nodes, ZigBeeInfo info)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                ZigBeeNode node = (ZigBeeNode)nodes[i];
                if (node.IsChild(info))
                {
                    return node;
                }
            }
            return null;
        }

        private static ZigBeeNode GetRootNode(ArrayList infoList)
        {
            // The first "C" record becomes the root and is removed so the sweep does not attach it
            // again. If no such record exists, or the scan throws, a coordinator with MY "0000" is
            // made up.
            ZigBeeNode root = new ZigBeeNode();
            try
            {
                for (int i = 0; i < infoList.Count; i++)
                {
                    ZigBeeInfo info = (ZigBeeInfo)infoList[i];
                    if (info.DeviceType == "C")
                    {
                        root.Information = info;
                        infoList.RemoveAt(i);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            if (root.Information == null)
            {
                root.Information = new ZigBeeInfo();
                root.Information.MY = "0000";
                root.Information.DeviceType = "C";
            }
            return root;
        }


        public enum enumNodeType 
        {
            Coordinator,
            Router,
            EndDevice,
        }
    }
    //file end
}
