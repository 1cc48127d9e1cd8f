/*
 * Shows an organization model as a tree: one root node for the organization, using image 0, with
 * unit nodes, using image 1, beneath it. The model constructor and RecreateTree build the root and
 * add every unit in OrganizationUnits directly under it, each unit node with its own units. AddUnit and RemoveUnit then update single
 * nodes as the model changes. They find nodes by reference equality of the unit, through a
 * depth-first search that starts at the root held in m_OrganizationNode. That root exists only
 * after the model constructor or RecreateTree has run, so the parameterless constructor alone
 * leaves AddUnit and RemoveUnit with no root to search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.V2
{
    public class OrganizationTree : System.Windows.Forms.TreeView
    {
        private System.Windows.Forms.ImageList imageList2;
        private System.ComponentModel.IContainer components = null;

        

        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizationTree));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Organisation.png");
            this.imageList2.Images.SetKeyName(1, "Organisation unit.png");
            // 
            // OrganizationTree
            // 
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The single root node. GetUnitNode searches start here, and RecreateTree replaces it.
        /// </summary>
        private OrganizationTreeNode m_OrganizationNode = null;
        
        public OrganizationTree()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Assigning this list makes ImageIndex 0 and 1 refer to the images keyed
            // "Organisation.png" and "Organisation unit.png".
            this.ImageList = this.imageList2;
        }

        ~OrganizationTree()
        {
        }

        public OrganizationTree(PortalBuilder.Model.IOrganizationModel organizationModel)
            : this()
        {
            m_OrganizationNode = new OrganizationTreeNode(organizationModel.Organization);
            m_OrganizationNode.ImageIndex = 0;
            m_OrganizationNode.SelectedImageIndex =0;
            this.Nodes.Add(m_OrganizationNode);
            foreach (IOrganizationUnit unit in organizationModel.OrganizationUnits)
            {
                OrganizationUnitTreeNode unitNode = new OrganizationUnitTreeNode(unit);
                unitNode.ImageIndex = 1;
                unitNode.SelectedImageIndex = 1;
                m_OrganizationNode.Nodes.Add(unitNode);
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the selected node is not a unit node, for example
        /// the organization root.
        /// </summary>
        public PortalBuilder.Model.IOrganizationUnit SelectedUnit
        {
            get
            {
                return (this.SelectedNode is OrganizationUnitTreeNode) ? (this.SelectedNode as OrganizationUnitTreeNode).OrganizationUnit : null;
            }
        }

        public OrganizationUnitTreeNode SelectedUnitNode
        {
            get
            {
                return (this.SelectedNode is OrganizationUnitTreeNode) ? this.SelectedNode as OrganizationUnitTreeNode : null;
            }
        }

        public OrganizationTreeNode SelectedOrganizationNode
        {
            get
            {
                return (this.SelectedNode is OrganizationTreeNode) ? this.SelectedNode as OrganizationTreeNode : null;
            }
        }

        

        /// <summary>
        /// A unit with a parent goes under the parent's node, which is found by searching the whole
        /// tree. A unit without a parent goes directly under the root. The new node is then made
        /// the selection.
        /// </summary>
        public void AddUnit(IOrganizationUnit Unit)
        {
            OrganizationUnitTreeNode newNode = new OrganizationUnitTreeNode(Unit);
            newNode.ImageIndex = 1;
            newNode.SelectedImageIndex = 1;
            if (Unit.Parent != null)
            {
                OrganizationUnitTreeNode parentNode = GetUnitNode(m_OrganizationNode, Unit.Parent);
                if (parentNode != null)
                {
                    if (parentNode != null)
                    {
                        parentNode.Nodes.Add(newNode);
                    }
                }
            }
            else
            {
                m_OrganizationNode.Nodes.Add(newNode);
            }
            this.SelectedNode = newNode;
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is compared with Unit before its own children
        /// are searched, and the first match is returned. The starting node itself is never
        /// compared. Null means no node below it holds Unit.
        /// </summary>
        private OrganizationUnitTreeNode GetUnitNode(TreeNode Node, IOrganizationUnit Unit)
        {
            foreach (TreeNode n in Node.Nodes)
            {
                if (n is OrganizationUnitTreeNode)
                {
                    if ((n as OrganizationUnitTreeNode).OrganizationUnit == Unit)
                    {
                        return (OrganizationUnitTreeNode)n;
                    }
                }
                OrganizationUnitTreeNode found = GetUnitNode(n, Unit);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Walks every node below the top level through SelectUnitNode and sets SelectedNode on a
        /// node whose unit is Unit. If no node holds the unit, the selection stays as it was.
        /// </summary>
        public void SelectUnit(IOrganizationUnit Unit)
        {
            foreach (TreeNode n in Nodes)
            {
                if (n is OrganizationUnitTreeNode)
                {
                    if ((n as OrganizationUnitTreeNode).OrganizationUnit == Unit)
                    {
                        this.SelectedNode = n;
                        break;
                    }
                }
                SelectUnitNode(n, Unit);
            }
        }

        private void SelectUnitNode(TreeNode Node, IOrganizationUnit Unit)
        {
            foreach (TreeNode n in Node.Nodes)
            {
                if (n is OrganizationUnitTreeNode)
                {
                    if ((n as OrganizationUnitTreeNode).OrganizationUnit == Unit)
                    {
                        this.SelectedNode = n;
                        break;
                    }
                }
                SelectUnitNode(n, Unit);
            }
        }


        /// <summary>
        /// The node is removed only when it sits directly under the node where it belongs: the
        /// parent unit's node, or the root for a unit with no parent. Otherwise the tree is left
        /// unchanged. Removing a node also removes every node below it.
        /// </summary>
        public void RemoveUnit(IOrganizationUnit Unit)
        {
            if (Unit.Parent != null)
            {
                OrganizationUnitTreeNode parentNode = GetUnitNode(m_OrganizationNode, Unit.Parent);
                OrganizationUnitTreeNode unitNode = GetUnitNode(m_OrganizationNode, Unit);
                if (parentNode != null && unitNode != null && parentNode.Nodes.Contains(unitNode))
                {
                    parentNode.Nodes.Remove(unitNode);
                }
            }
            else
            {
                OrganizationUnitTreeNode unitNode = GetUnitNode(m_OrganizationNode, Unit);
                if (unitNode != null && m_OrganizationNode.Nodes.Contains(unitNode))
                {
                    m_OrganizationNode.Nodes.Remove(unitNode);
                }
            }
        }

        /// <summary>
        /// Clears every node, dropping the old root, all unit nodes and the selection. Then
        /// rebuilds the same layout as the model constructor.
        /// </summary>
        public void RecreateTree(PortalBuilder.Model.IOrganizationModel organizationModel)
        {
            this.Nodes.Clear();
            m_OrganizationNode = new OrganizationTreeNode(organizationModel.Organization);
            m_OrganizationNode.ImageIndex = 0;
            m_OrganizationNode.SelectedImageIndex = 0;
            this.Nodes.Add(m_OrganizationNode);
            foreach (IOrganizationUnit unit in organizationModel.OrganizationUnits)
            {
                OrganizationUnitTreeNode unitNode = new OrganizationUnitTreeNode(unit);
                unitNode.ImageIndex = 1;
                unitNode.SelectedImageIndex = 1;
                m_OrganizationNode.Nodes.Add(unitNode);
            }
        }
    }
}
