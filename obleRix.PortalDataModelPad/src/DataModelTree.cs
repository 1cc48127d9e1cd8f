/*
 * A WinForms tree view that shows a portal data model under one root node. The root holds two
 * fixed folders, one for data groups and one for data views, and may hold an external-tables node
 * as its third child. BuildDataModel clears the folders and refills them from an IPortalDataModel.
 * The Add, Remove and Changed methods update single nodes afterwards, matching groups by UMID. The
 * Selected properties return the model object behind the selected node, and column nodes show each
 * column's name and data type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseTreePad
{
  public class DataModelTree : System.Windows.Forms.TreeView
  {
    /// <summary>
    /// Owns the image list created in InitializeComponent, and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DataBaseNode m_DataBase;
    private DataGroupsNode m_DataGroups;
    private DataGroupViewsNode m_DataViews;
    /// <summary>
    /// Stays null until external groups are first added; while attached, it is the root's third
    /// child.
    /// </summary>
    private ExternalTablesNode m_ExternalTables = null;
    private System.Windows.Forms.ImageList imglstDataBaseTree;

        
    /// <summary>
    /// Adds the groups folder first and the views folder second, so an external node added later
    /// sits at index 2, which BuildDataModel relies on.
    /// </summary>
    public DataModelTree()
    {
      InitializeComponent();

      Dock = DockStyle.Fill;
      m_DataBase = new DataBaseNode();
      m_DataGroups= new DataGroupsNode();
      m_DataViews = new DataGroupViewsNode();
      Nodes.Add(m_DataBase);
      m_DataBase.Nodes.Add(m_DataGroups);
      m_DataBase.Nodes.Add(m_DataViews);
      m_DataBase.Expand();
      // Keeps the selected node highlighted when the tree loses focus.
      HideSelection = false;
    }

    ~DataModelTree()
    {

    }

    
    /// <summary>
    /// A null model leaves both folders empty and removes the external node, while the root and its
    /// two folders remain.
    /// </summary>
    public void BuildDataModel(IPortalDataModel dataModel)
    {
      m_DataGroups.Nodes.Clear();
      m_DataViews.Nodes.Clear();

      // Index 2 can only be the external-tables node, because the constructor fills indexes 0 and
      // 1 with the two folders.
      if (m_DataBase.Nodes.Count >= 3)
        m_DataBase.Nodes.RemoveAt(2);

      if (dataModel != null)
      {
        foreach( var dg in dataModel.DataGroups)
        {
          // Default groups are never shown, and external groups are left to the
          // AddExternalDataGroups call below.
          if ( !PortalDataModel.ISDefaultDataGroup(dg) && !dg.IsExternal)
            AddDataGroup(dg);
        }

        foreach (var dg in dataModel.DataViewGroups)
        {
          AddDataViewGroup(dg);
        }

        AddExternalDataGroups(dataModel.ExternalDataGroups);
      }

    }

    public void AddDataGroup(IDataGroup dataGroup)
    {
      m_DataGroups.Nodes.Add(new DataGroupNode(dataGroup));
    }

    /// <summary>
    /// Matches by UMID rather than by reference, so another instance of the same group still finds
    /// its node; only the first match is removed, and no match does nothing.
    /// </summary>
    public void RemoveDataGroup(IDataGroup dataGroup)
    {
      DataGroupNode remdg = null;
      foreach (DataGroupNode dg in m_DataGroups.Nodes)
      {
        if (dg.DataGroup.UMID == dataGroup.UMID)
        {
          remdg = dg;
          break;
        }
      }

      if (remdg != null)
        m_DataGroups.Nodes.Remove(remdg);
    }

    /// <summary>
    /// Replaces the matching node with a new one, so its name and columns are rebuilt; a group not
    /// already in the tree is ignored rather than added.
    /// </summary>
    public void DataGroupChanged(IDataGroup dataGroup)
    {
      if (dataGroup == null)
        return;

      DataGroupNode remdg = null;
      foreach (DataGroupNode dg in m_DataGroups.Nodes)
      {
        if (dg.DataGroup.UMID == dataGroup.UMID)
        {
          remdg = dg;
          break;
        }
      }

      if (remdg != null)
      {
        // The position is read before removal so the new node lands in the same slot, e.g. a group
        // at index 2 stays at index 2.
        int index = remdg.Index;
        m_DataGroups.Nodes.RemoveAt(index);
        m_DataGroups.Nodes.Insert(index, new DataGroupNode(dataGroup));
      }
    }


    public void AddDataViewGroup(IDataViewGroup dgView)
    {
      m_DataViews.Nodes.Add(new DataGroupViewNode(dgView));
    }

    public void RemoveDataViewGroup(IDataViewGroup dgView)
    {
      DataGroupViewNode remdg = null;
      foreach (DataGroupViewNode dg in m_DataViews.Nodes)
      {
        if (dg.DataGroup.UMID == dgView.UMID)
        {
          remdg = dg;
          break;
        }
      }

      if (remdg != null)
        m_DataViews.Nodes.Remove(remdg);
    }


    /// <summary>
    /// Returns null when nothing is selected or when the selection is a folder, a column or a view
    /// node.
    /// </summary>
    public IDataGroup SelectedDataGroup
    {
      get 
      {
        if (SelectedNode is DataGroupNode)
          return (SelectedNode as DataGroupNode).DataGroup;
        else
          return null;
      }
    }

    public IDataViewGroup SelectedDataView
    {
      get
      {
        if(SelectedNode is DataGroupViewNode)
          return (SelectedNode as DataGroupViewNode).DataGroup;
        else
          return null;
      }
    }

    /// <summary>
    /// A non-null argument detaches any existing node and appends a new one at the end of the root;
    /// a null argument only detaches it, and the field keeps its reference.
    /// </summary>
    public void AddExternalDataGroups(ExternalDataGroups exDg)
    {
      if (exDg != null)
      {
        if (m_ExternalTables == null)
        {
          m_ExternalTables = new ExternalTablesNode(exDg);
          m_DataBase.Nodes.Add(m_ExternalTables);
        }
        else
        {
          m_DataBase.Nodes.Remove(m_ExternalTables);
          m_ExternalTables = new ExternalTablesNode(exDg);
          m_DataBase.Nodes.Add(m_ExternalTables);
        }
      }
      else
      {
        if (m_ExternalTables != null)
          m_DataBase.Nodes.Remove(m_ExternalTables);
      }
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataModelTree));
      this.imglstDataBaseTree = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // imglstDataBaseTree
      // 
      this.imglstDataBaseTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstDataBaseTree.ImageStream")));
      this.imglstDataBaseTree.TransparentColor = System.Drawing.Color.Fuchsia;
      this.imglstDataBaseTree.Images.SetKeyName(0, "256.png");
      this.imglstDataBaseTree.Images.SetKeyName(1, "TableHS.png");
      this.imglstDataBaseTree.Images.SetKeyName(2, "column.PNG");
      this.imglstDataBaseTree.Images.SetKeyName(3, "Folder.ico");
      this.imglstDataBaseTree.Images.SetKeyName(4, "Folder-Closed.ico");
      this.imglstDataBaseTree.Images.SetKeyName(5, "Control_TableLayoutPanel.bmp");
      // 
      // DataModelTree
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.ImageIndex = 0;
      this.ImageList = this.imglstDataBaseTree;
      this.SelectedImageIndex = 0;
      this.ResumeLayout(false);

    }
    #endregion
  }

  /// <summary>
  /// Root node, labelled with a localized string, using the tree's default image 0.
  /// </summary>
  public class DataBaseNode: TreeNode
  {
    public DataBaseNode():base(IDE.cydeNex.Language.GetString("STR_Database"))
    {
    }
  }

  /// <summary>
  /// Folder nodes use image 4 in both the normal and the selected state.
  /// </summary>
  public class DataGroupsNode : TreeNode
  {
    public DataGroupsNode():base()
    {
      Text = IDE.cydeNex.Language.GetString("STR_Data_Groups");
      ImageIndex = 4;
      SelectedImageIndex = 4;
    }
  }

  public class DataGroupViewsNode : TreeNode
  {
    public DataGroupViewsNode()
      : base()
    {
      Text = IDE.cydeNex.Language.GetString("STR_Data_Views");
      ImageIndex = 4;
      SelectedImageIndex = 4;
    }
  }

    /// <summary>
    /// Name and columns are taken once at construction, so later changes to the group need
    /// BuildColumns or DataGroupChanged.
    /// </summary>
    public class DataGroupNode : TreeNode
    {
      private IDataGroup m_DataGroup = null;

      public DataGroupNode(IDataGroup dataGroup): base(dataGroup.Name)
      {
        m_DataGroup = dataGroup;

        ImageIndex =1;
        SelectedImageIndex = 1;

        BuildColumns();
      }

      public IDataGroup DataGroup
      {
        get{ return m_DataGroup;}
      }

      /// <summary>
      /// Clears first, so calling this twice does not duplicate the column nodes.
      /// </summary>
      public void BuildColumns()
      {
        Nodes.Clear();

        foreach (IDGColumn col in m_DataGroup.DGColumns)
        {
          Nodes.Add(new DataGroupColumn(col));
        }
      }

    }

    public class DataGroupColumn : TreeNode
    {

      private IDGColumn m_DGColumn = null;

      public DataGroupColumn(IDGColumn dgColumn):base(dgColumn.Name)
      {
        m_DGColumn = dgColumn;

        ImageIndex = 2;
        SelectedImageIndex = 2;

        // A column named Price whose DataType formats as Decimal shows "Price(Decimal)".
        Text = string.Format("{0}({1})", dgColumn.Name, dgColumn.DataType);
      }


      public IDGColumn DGColumn
      {
        get{ return m_DGColumn;}
      }

      /// <summary>
      /// Hides TreeNode.Text with new, so only code that holds a DataGroupColumn reference gets
      /// this recomputed getter; the tree draws the base Text set in the constructor.
      /// </summary>
      public new string Text
      {
        get
        {
          if (DGColumn != null)
            return string.Format("{0}({1})", DGColumn.Name, DGColumn.DataType);
          else
            return base.Text;
        }

        set
        {
          base.Text = value;
        }
      }

    }

}
