/*
 * Hosts a diagram canvas for editing a portal process, where rectangles stand for process nodes
 * and links for transitions, each element carrying the model object it draws. Setting
 * WorkspaceWindow and then Model loads the saved layout file for the process, rebinds its elements
 * by UMID and adds elements for nodes and transitions that have none. Only then are the canvas
 * events subscribed. From then on, adding, editing or deleting elements opens the page or
 * transition dialogs, updates the process model, records steps in the shared UndoRedoManager and
 * writes the layout back to the file. The constructor builds the toolbar whose commands switch the
 * canvas between select, add, connect and zoom modes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using PortalBuilder.Base;
using PortalBuilder.Base.Undo;
using PortalBuilder.Base.Inercept;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

using PortalBuilder.Model;

using obleRix.Diagram;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ucProcessDesigner.
	/// </summary>	
	public class ucProcessDesigner : System.Windows.Forms.UserControl, IProcessModelDesigner, IPropertyGridObject, IToolBarCommandProvider, IUndoRedoManager
	{
		#region Private Data Members
		/// <summary>
		/// Stores the Undo Redo Manager for the designer
		/// </summary>
		[NonSerialized()] private UndoRedoManager	m_UndoRedoManager;

		/// <summary>
		/// Occurs when the model is about to be saved
		/// </summary>
		public event CancelEventHandler Saving;

		/// <summary>
		/// Occurs when the model get saved
		/// </summary>
		public event EventHandler Saved;

		/// <summary>
		/// Occurs when the dirty state changed
		/// </summary>
		public event EventHandler DirtyChanged;

		/// <summary>
		/// Occurs when changes take place in the gridview.
		/// </summary>
		public event EventHandler SelectedGridObjectChanged;

		#endregion

		#region Private Data Memebers
		/// <summary>
		/// Store the model that represent the diagram
		/// </summary>
		private IPortalProcess			m_PortalProcess = null;

		/// <summary>
		/// Stores the selcted object that should be displayed in the grid view.
		/// </summary>
		private object					m_SelectedObject = null;

		/// <summary>
		/// Stores the workspce window that hold this user control.
		/// </summary>
		private IWorkspaceWindow		m_WorkspaceWindow = null;

		/// <summary>
		/// If model is changed
		/// </summary>
		private bool					m_IsDirty = false;

		/// <summary>
		/// Stores the internal reference of the designer
		/// </summary>
		private	obleRix.Diagram.Designer	m_Designer = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Builds the canvas and the toolbar tree: the provider holds one slot, the toggle, and the
		/// toggle holds four slots filled in order with the resize check box, the add-element
		/// drop-down, the add-link drop-down and the zoom drop-down. Each Init count equals the
		/// number of slots filled afterwards; for example, the zoom drop-down is sized 7 for
		/// indices 0 to 6.
		/// </summary>
		public ucProcessDesigner()
		{
			InitializeComponent();
			// The canvas fills the whole control, but its document events are hooked later in the
			// Model setter, after the saved layout has been loaded.
			m_Designer = new obleRix.Diagram.Designer();
			m_Designer.Dock = DockStyle.Fill;
			Controls.Add(m_Designer);
			Dock = DockStyle.Fill;

			m_ToolBarCommandProvider.Init(1);

			m_tbToggle.Init(4);
			this.m_ToolBarCommandProvider.AddToolBarCommand(m_tbToggle , 0);

			// Images 0 to 3 of imageList1 supply the icons for resize, add element, add link and
			// zoom, in that order.
			m_tbchkResize.Image = imageList1.Images[0];
			m_tbchkResize.ToolTip = cydeNex.Language.GetString("STR_RESIZE");
			m_tbchkResize.OnRun += new ToolBarCheckBoxEventHandler(Resize_OnRun );
			this.m_tbToggle.AddToolBarCommand(m_tbchkResize , 0);
				
			m_tbdpAddElement.Init(2);
			m_tbdpAddElement.Image = imageList1.Images[1];
				
			m_tbbAddRect.Name = cydeNex.Language.GetString("STR_NODE");
			m_tbbAddRect.ToolTip = cydeNex.Language.GetString("STR_NODE");
			m_tbbAddRect.OnRun += new OnToolBarControlRunHandler( AddRect_OnRun );
			m_tbdpAddElement.AddButton(m_tbbAddRect , 0);
				
			this.m_tbToggle.AddToolBarCommand(m_tbdpAddElement , 1);
			m_tbbAddCommentBox.Name = cydeNex.Language.GetString("STR_COMMENT_BOX");
			m_tbbAddCommentBox.ToolTip = cydeNex.Language.GetString("STR_COMMENT_BOX");
			m_tbbAddCommentBox.OnRun += new OnToolBarControlRunHandler( AddCommentBox_OnRun );
			m_tbdpAddElement.AddButton(m_tbbAddCommentBox , 1);
				
			m_tbdpAddLink.Init(2);
			m_tbdpAddLink.Image = imageList1.Images[2];

			m_tbbAddRightAngleLink.Name = cydeNex.Language.GetString("STR_RIGHTANGLE_LINK");
			m_tbbAddRightAngleLink.ToolTip = cydeNex.Language.GetString("STR_RIGHTANGLE_LINK");
			m_tbbAddRightAngleLink.OnRun += new OnToolBarControlRunHandler( AddRightAngleLink_OnRun );
			m_tbdpAddLink.AddButton(m_tbbAddRightAngleLink , 0);

			m_tbbAddStraitLink.Name = cydeNex.Language.GetString("STR_STRAIGHT_LINK");
			m_tbbAddStraitLink.ToolTip = cydeNex.Language.GetString("STR_STRAIGHT_LINK");
			m_tbbAddStraitLink.OnRun += new OnToolBarControlRunHandler( AddStraitLink_OnRun );
			m_tbdpAddLink.AddButton(m_tbbAddStraitLink , 1);

			this.m_tbToggle.AddToolBarCommand(m_tbdpAddLink , 2);

			m_tbdpZoom.Init(7);
			m_tbdpZoom.Image = imageList1.Images[3];
			m_tbdpZoom.ToolTip = cydeNex.Language.GetString("STR_ZOOM");
			m_tbbZoom10.Name = "10%";
			m_tbbZoom10.OnRun += new OnToolBarControlRunHandler( Zoom10_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom10 , 0);
			m_tbbZoom25.Name = "25%";
			m_tbbZoom25.OnRun += new OnToolBarControlRunHandler( Zoom25_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom25 , 1);
			m_tbbZoom50.Name = "50%";
			m_tbbZoom50.OnRun += new OnToolBarControlRunHandler( Zoom50_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom50 , 2);
			m_tbbZoom75.Name = "75%";
			m_tbbZoom75.OnRun += new OnToolBarControlRunHandler( Zoom75_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom75 , 3);
			m_tbbZoom100.Name = "100%";
			m_tbbZoom100.OnRun += new OnToolBarControlRunHandler( Zoom100_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom100 , 4);
			m_tbbZoom150.Name = "150%";
			m_tbbZoom150.OnRun += new OnToolBarControlRunHandler( Zoom150_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom150 , 5);
			m_tbbZoom200.Name = "200%";
			m_tbbZoom200.OnRun += new OnToolBarControlRunHandler( Zoom200_OnRun );
			m_tbdpZoom.AddButton(m_tbbZoom200 , 6);

			this.m_tbToggle.AddToolBarCommand(m_tbdpZoom , 3);

			// The undo manager is given this control as its owner; the document handlers below
			// check its RequireUndo flag before recording steps.
			m_UndoRedoManager = new UndoRedoManager(this);

			// Mouse-up is the one canvas event hooked in the constructor; all the document and
			// designer events are hooked when a model is loaded.
			m_Designer.ElementMouseUp	+= new obleRix.Diagram.Designer.ElementMouseEventHandler(m_Designer_ElementMouseUp);
		}
		#endregion

		#region ToolBarEvents
		/// <summary>
		/// Each zoom handler sets a fixed scale factor on the document, e.g. 2.0f for the 200%
		/// button down to 0.1f for the 10% button.
		/// </summary>
		private void Zoom200_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 2.0f;
		}

		private void Zoom150_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 1.5f;
		}

		private void Zoom100_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 1.0f;
		}

		private void Zoom75_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 0.75f;
		}
		
		private void Zoom50_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 0.5f;
		}

		private void Zoom25_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 0.25f;
		}

		private void Zoom10_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Zoom = 0.1f;
		}

		/// <summary>
		/// The link handlers put the canvas into connect mode with the chosen link shape; the link
		/// the user then draws is bound to a transition in Document_AppearancePropertyChanged.
		/// </summary>
		private void AddRightAngleLink_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Action = DesignerAction.Connect;
			m_Designer.Document.LinkType = obleRix.Diagram.LinkType.AngleLink;
		}

		private void AddStraitLink_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Action = DesignerAction.Connect;
			m_Designer.Document.LinkType = obleRix.Diagram.LinkType.StraightLink;
		}

		/// <summary>
		/// The add handlers put the canvas into add-element mode;
		/// Document_AppearancePropertyChanged binds new rectangles to a process node, while a
		/// comment box is not bound to any model there.
		/// </summary>
		private void AddCommentBox_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Action = DesignerAction.AddElement;
			m_Designer.Document.ElementType = ElementType.Comment;
		}

		private void AddRect_OnRun(object sender, EventArgs args)
		{
			m_Designer.Document.Action = DesignerAction.AddElement;
			m_Designer.Document.ElementType = ElementType.Rectangle;
		}

		/// <summary>
		/// Only checking the box switches back to select mode; unchecking it leaves the current
		/// action unchanged.
		/// </summary>
		private void Resize_OnRun(object sender, ToolBarCheckBoxEventArgs args)
		{
			if (args.Checked)
			{
				m_Designer.Document.Action = DesignerAction.Select;
			}
		}
		#endregion

		#region Document Event Handlers
		/// <summary>
		/// Save clears IsDirty when it succeeds, so setting the flag afterwards leaves the window
		/// marked dirty; on success DirtyChanged is raised twice, once from Save and once here.
		/// </summary>
		private void Document_PropertyChanged(object sender, EventArgs e)
		{
			Save();
			IsDirty = true;
		}

		/// <summary>
		/// Handles the end of an add or connect gesture and always reads the element at index
		/// Count-1 as the one just created. In add mode, a new rectangle without a model opens the
		/// page dialog. In connect mode, a new link without a model opens the transition dialog.
		/// Unless it returns early, the handler saves, marks dirty and shows this designer in the
		/// property grid.
		/// </summary>
		private void Document_AppearancePropertyChanged(object sender, EventArgs e)
		{
			if(m_Designer.Document.Action == DesignerAction.AddElement)
			{
				if(m_Designer.Document.ElementType == ElementType.Rectangle)
				{
					// The page dialog runs only for a rectangle not yet bound to a node; an
					// already bound rectangle skips it.
					if(m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1].DesignerModel == null)
					{
						//Show the Page browser for the new node
						frmSelectPage frmPage = new frmSelectPage(m_PortalProcess , null);
						IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(frmPage);
						if (wd.ShowWorkspaceDialog() == DialogResult.OK)
						{
							//Connect the node with the Underlying Model.
							m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1].DesignerModel = frmPage.CreatedNode;
							// The element is registered with the undo manager and an add step is
							// pushed only while RequireUndo is set.
							if (m_UndoRedoManager.RequireUndo)
							{
								m_UndoRedoManager.AddObject(m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1]);
								ElementAddUndoRedo undoRedo = new ElementAddUndoRedo(m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1]);
								m_UndoRedoManager.AddToUndo(undoRedo);
							}
						}
						else
						{
							// Cancelling the page dialog discards the new rectangle; because it
							// has no model, Document_OnElementDelete returns early for it if the
							// delete reaches that handler.
							m_Designer.Document.Action = DesignerAction.Delete;
							m_Designer.Document.DeleteElement(m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1]);
						}

						frmPage.Dispose();
						frmPage = null;
					}
				}

				m_tbchkResize.Checked = true;
			}
			else  if(m_Designer.Document.Action == DesignerAction.Connect)
			{
				// Only a link can end a connect gesture here; any other last element leaves the
				// handler before the save and the property grid update.
				obleRix.Diagram.BaseElement Element = m_Designer.Document.Elements[m_Designer.Document.Elements.Count-1];
				if(!(Element is BaseLinkElement))
					return;

				BaseLinkElement link = (BaseLinkElement)Element;
				
				if(link.DesignerModel == null)
				{
					//Check wheter the start and the end node has pages
					IProcessNode startNode = link.Connector1.ParentElement.DesignerModel as IProcessNode;
					IProcessNode endNode = link.Connector2.ParentElement.DesignerModel as IProcessNode;
					// A transition needs pages at both ends. Without them the link is deleted with
					// RequireUndo switched off, so no undo step is recorded for it, and the flag
					// is turned back on right after.
					if(startNode.Page == null || endNode.Page == null)
					{
						MessageBox.Show(cydeNex.Language.GetString("STR_TRANS_NO_PAGES") , cydeNex.Language.GetString("STR_PROCESSES") , MessageBoxButtons.OK , MessageBoxIcon.Error);
						m_UndoRedoManager.RequireUndo = false;
						m_Designer.Document.DeleteElement(Element);
						m_UndoRedoManager.RequireUndo = true;
						return;
					}

					//Show the Transition add dialog
					frmAddTransition frmTransition = new frmAddTransition(startNode , endNode , null);
					IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(frmTransition);
					if (wd.ShowWorkspaceDialog() == DialogResult.OK)
					{
						//Create the connection between the underlying model and the node
						startNode.TransitionCollection.Add( frmTransition.Transition ); 
						Element.DesignerModel = frmTransition.Transition;
						// With undo enabled, steps are pushed in this order: the link add, then
						// one step for each action the dialog added, then one for each action it
						// removed.
						if (m_UndoRedoManager.RequireUndo)
						{
							m_UndoRedoManager.AddObject(link);
							ElementAddUndoRedo undoRedo = new ElementAddUndoRedo(link);
							m_UndoRedoManager.AddToUndo(undoRedo);

							foreach(IAction act in frmTransition.AddedActions)
							{
								ActionAddUndoRedo actundoRedo = new ActionAddUndoRedo(frmTransition.Transition , act);
								m_UndoRedoManager.AddToUndo(actundoRedo);
							}
							
							foreach(IAction act in frmTransition.RemovedActions)
							{
								ActionRemoveUndoRedo actundoRedo = new ActionRemoveUndoRedo(frmTransition.Transition , act);
								m_UndoRedoManager.AddToUndo(actundoRedo);
							}
						}
					}
					else
					{
						//Create the connection between the underlying model and the node
						startNode.TransitionCollection.Add( frmTransition.Transition ); 
						// On cancel the transition is still added and bound before the link is
						// deleted. Document_OnElementDelete skips only links without a model, so
						// the bound link lets it pass the transition to DeleteTransition if the
						// delete raises that event.
						Element.DesignerModel = frmTransition.Transition;
						m_Designer.Document.DeleteElement(link);
					}

					frmTransition.Dispose();
					frmTransition = null;
				}
				// After a connect gesture the canvas goes back to select mode and the resize box
				// is checked.
				m_Designer.Document.Action = DesignerAction.Select;
				m_tbchkResize.Checked = true;
			}
		
			Save();
			IsDirty = true;
			// The property grid pad is looked up by its key and given this designer as the object
			// it shows.
			IPropertyGridPad propGrid = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
			
			propGrid.PropertyGridObject = this;
			

		}

		/// <summary>
		/// Double-click edits an existing binding. A rectangle bound to a process node reopens the
		/// page dialog for that node, and a link bound to a transition reopens the transition
		/// dialog for it. Other elements, and elements bound to other model types, are ignored.
		/// </summary>
		private void Designer_ElementDoubleClicked(object sender , ElementEventArgs e)
		{
			if(e.Element is RectangleNode)
			{
				if(!(e.Element.DesignerModel is IProcessNode))
					return;

				IProcessNode processNode = e.Element.DesignerModel as IProcessNode;
				frmSelectPage	frmPage = new frmSelectPage(m_PortalProcess , processNode);
				IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(frmPage);
				if (wd.ShowWorkspaceDialog() == DialogResult.OK)
				{
					Save();
					IsDirty = true;
				}
			}
			else
			{
				if(e.Element is BaseLinkElement)
				{
					if(e.Element.DesignerModel is INodeTransition == false)
						return;

					INodeTransition oldTransition = e.Element.DesignerModel as INodeTransition;
						//Show the Transition add dialog
					frmAddTransition frmTransition = new frmAddTransition(oldTransition.StartNode , oldTransition.EndNode , oldTransition);
					IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(frmTransition);
					// Only the action changes are recorded for undo here, and they are pushed
					// whether or not RequireUndo is set, unlike the add path in
					// Document_AppearancePropertyChanged.
					if (wd.ShowWorkspaceDialog() == DialogResult.OK)
					{
						Save();
						IsDirty = true;

						foreach(IAction act in frmTransition.AddedActions)
						{
							ActionAddUndoRedo actundoRedo = new ActionAddUndoRedo(frmTransition.Transition , act);
							m_UndoRedoManager.AddToUndo(actundoRedo);
						}
						
						foreach(IAction act in frmTransition.RemovedActions)
						{
							ActionRemoveUndoRedo actundoRedo = new ActionRemoveUndoRedo(frmTransition.Transition , act);
							m_UndoRedoManager.AddToUndo(actundoRedo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Keeps the process model in step with deletions from the canvas. A rectangle's node is
		/// removed from the process, and a link's transition is deleted through the portal manager.
		/// Rectangles and links without a model return before saving. Otherwise the element is
		/// dropped from the undo manager's objects and a remove step is pushed when RequireUndo is
		/// set. Any other element type, such as a comment box, still refreshes the property grid,
		/// saves and marks dirty.
		/// </summary>
		private void Document_OnElementDelete( object source, ElementEventArgs args)
		{
			if(args.Element is RectangleNode)
			{
				IProcessNode processNode = (IProcessNode)args.Element.DesignerModel;
				if(processNode == null)
					return;
				//Remove the node from the Process
				if(m_PortalProcess.Nodes.Contains(processNode))
					m_PortalProcess.Nodes.Remove(processNode);

				m_UndoRedoManager.RemoveObject(args.Element);
				if (m_UndoRedoManager.RequireUndo)
				{
					ElementRemoveUndoRedo undoRedo = new ElementRemoveUndoRedo(args.Element);
					m_UndoRedoManager.AddToUndo(undoRedo);
				}
			}
			else if(args.Element is BaseLinkElement)
			{
				INodeTransition transition = (INodeTransition)args.Element.DesignerModel;
				BaseLinkElement  linkElement = args.Element as BaseLinkElement;
				if(linkElement.DesignerModel == null)
					return;

				// The model of the link's start node is passed along with the transition, as the
				// node that owns it.
				oXPortalManager.Manager.DeleteTransition(transition , (IProcessNode)linkElement.StartNode.DesignerModel);

				m_UndoRedoManager.RemoveObject(args.Element);
				if (m_UndoRedoManager.RequireUndo)
				{
					ElementRemoveUndoRedo undoRedo = new ElementRemoveUndoRedo(args.Element);
					m_UndoRedoManager.AddToUndo(undoRedo);
				}
			}
			
			IPropertyGridPad propGrid = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
			propGrid.PropertyGridObject = this;
			Save();
			IsDirty = true;
		}

		private void Document_ElementPropertyChanged(object sender, EventArgs e)
		{
			Save();
			IsDirty = true;
		}

		/// <summary>
		/// Only the first selected element becomes the property grid object; an empty selection
		/// leaves the previous object in place.
		/// </summary>
		private void Document_ElementSelection(object sender, ElementSelectionEventArgs e)
		{
			if(e.Elements.Count > 0)
			{
				m_SelectedObject = e.Elements[0];
				if(SelectedGridObjectChanged != null)
					SelectedGridObjectChanged(this , new System.EventArgs());

				m_tbchkResize.Checked = true;
			}
		}

		/// <summary>
		/// Moving or resizing only marks the diagram dirty; unlike the other document handlers it
		/// does not save.
		/// </summary>
		private void m_Designer_ElementResized(object sender, ElementEventArgs e)
		{
			IsDirty = true;
		}

		private void m_Designer_ElementMoved(object sender, ElementEventArgs e)
		{
			IsDirty = true;
		}
		#endregion

		#region IModelDesigner Members

		/// <summary>
		/// Store the model that represent the diagram
		/// </summary>
		public IBaseModel Model 
		{
			get	{ return m_PortalProcess; }
			// Setting a model loads its diagram, but only if WorkspaceWindow was assigned first;
			// otherwise just the field changes. The value is cast to IPortalProcess, so any other
			// model type throws.
			set 
			{ 
				m_PortalProcess = (IPortalProcess)value;

				if (m_WorkspaceWindow != null && m_PortalProcess != null)
				{
					m_WorkspaceWindow.Title = m_PortalProcess.ProcessName;

					if (m_PortalProcess != null)
					{
						bool changed = false;
                        
						// The saved layout is opened into a separate, temporary designer. Only
						// elements whose stored UMID still matches a node or transition of this
						// process are moved onto the visible canvas, and the rest are dropped.
						obleRix.Diagram.Designer Designer = new obleRix.Diagram.Designer();

						string _file = GetDesignerFileName();

						// A missing layout file marks the diagram as changed, so a file is written
						// at the end of the setter.
						if (File.Exists(_file))
						{
							Designer.Open(_file);
						}
						else
							changed = true;

						// Rectangles are copied in a first pass and links in a second, so the
						// canvas receives all node elements before any link.
						for (int i=0; i < Designer.Document.Elements.Count; i++)
						{
							if (Designer.Document.Elements[i] is RectangleNode)
							{
								IBaseModel node = GetNodeByUMID(Designer.Document.Elements[i].DesignerModelUMID);
								if (node != null)
								{
									BaseElement element = Designer.Document.Elements[i];
									element.DesignerModel = node;

									m_Designer.Document.Elements.Add(element);
								}
							}
						
						}

						for (int i=0; i < Designer.Document.Elements.Count; i++)
						{
							if (Designer.Document.Elements[i] is BaseLinkElement)
							{
								INodeTransition trans = (INodeTransition)GetTransByUMID(Designer.Document.Elements[i].DesignerModelUMID);
								if (trans != null)
								{
									BaseElement element = Designer.Document.Elements[i];
									element.DesignerModel = trans;

									m_Designer.Document.Elements.Add(element);
								}
							}
						}

						// Each process node with no element on the canvas gets a new 200 by 200
						// rectangle at x 100, stacked downward with 30 pixels between them: the
						// first at y 100, the next at 330, then 560.
						ProcessNodeCollection missingNodes = GetMissingNodes();

						int val = 100;

						//Add the nodes that have no element on the canvas yet
						foreach(IProcessNode node in missingNodes)
						{
							RectangleNode rectElement1 = new RectangleNode(new Rectangle(100 , val , 200 , 200));
							rectElement1.DesignerModel = node;
							m_Designer.Document.Elements.Add(rectElement1);
							val = val + 230;
							changed = true;
						}

						//Look for the missing transitions
						NodeTransitionCollection missingTrans = GetMissingTransitions();
						
						foreach(INodeTransition trans in missingTrans)	
						{
							// Each transition without a link gets a straight link between the
							// first connector of each end's element; a transition whose start or
							// end node has no element is skipped.
							NodeElement startNode = (NodeElement)GetElementByUMID(trans.StartNode.UMID);
							NodeElement endNode = (NodeElement)GetElementByUMID(trans.EndNode.UMID);
							if (startNode == null || endNode == null)
								continue;

							//Add the Link
							StraightLinkElement link = new StraightLinkElement(startNode.Connectors[0], endNode.Connectors[0]);
							link.DesignerModel = trans;

							
							link.StartNode = startNode;
							link.EndNode = endNode;
							m_Designer.Document.Elements.Add(link);
							changed = true;
						}
						

						// The document handlers are attached only after loading, so the elements
						// added above cannot trigger the save, dirty or dialog logic.
						m_Designer.Document.ElementSelection	 += new obleRix.Diagram.Document.ElementSelectionEventHandler(Document_ElementSelection);
						m_Designer.Document.ElementPropertyChanged	+= new System.EventHandler(Document_ElementPropertyChanged);
						m_Designer.Document.AppearancePropertyChanged += new System.EventHandler(Document_AppearancePropertyChanged);
						m_Designer.Document.PropertyChanged += new System.EventHandler(Document_PropertyChanged);
						m_Designer.Document.OnElementDelete		+= new OnElementDeleteEventHandler(Document_OnElementDelete);
						m_Designer.ElementDoubleClicked += new obleRix.Diagram.Designer.ElementEventHandler(Designer_ElementDoubleClicked);
						m_Designer.ElementMoved += new obleRix.Diagram.Designer.ElementEventHandler(m_Designer_ElementMoved);
						m_Designer.ElementResized += new obleRix.Diagram.Designer.ElementEventHandler(m_Designer_ElementResized);

						// When anything was added or the file was missing, the layout is written
						// at once, and Save then clears IsDirty.
						if (changed)
							Save();
					}
				}
			}
		}
        
		/// <summary>
		/// Stores the type name of the model the designer is going to operate on
		/// </summary>
		public string ModelType
		{
			get { return "PortalProcess"; }
		}
        
		#endregion
        
		#region Implementation of IUndoRedoManager
		/// <summary>
		/// Should return a value denoting wheter an undo operation
		/// can be performend
		/// </summary>
		public bool AllowUndo
		{
			get{ return true; }
		}

		/// <summary>
		/// Performs an undo operation
		/// </summary>
		public bool Undo()
		{
			// AllowUndo is the constant true, so Undo always delegates to the manager and reports
			// true; Redo below behaves the same way.
			if (AllowUndo)
			{
				m_UndoRedoManager.Undo();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Should return a boolean value denoting wheter a redo operation
		/// can be performend
		/// </summary>
		public bool AllowRedo
		{
			get{ return true; }
		}

		/// <summary>
		/// Performs an redo operation
		/// </summary>
		public bool Redo()
		{
			if (AllowRedo)
			{
				m_UndoRedoManager.Redo();
				return true;
			}
			return false;
		}

		public bool AllowCut
		{
			get{ return false; }
		}

		public bool Cut()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool AllowCopy
		{
			get{ return false; }
		}

		public bool Copy()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool AllowPaste
		{
			get{ return false; }
		}

		public bool Paste()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool AllowDelete
		{
			get{ return true; }
		}

		public bool Delete()

		{
			// Deletes each selected element through the document, which routes it to
			// Document_OnElementDelete if the document raises that event; the result is always
			// true.
			foreach(BaseElement element in m_Designer.Document.SelectedElements)
			{
				m_Designer.Document.DeleteElement(element);
			}
			return true;
		}

		#endregion

		#region IModelDesigner Members

		/// <summary>
		/// Saves the model 
		/// </summary>
		public bool Save()
		{
			// Writes the canvas layout to the process's diagram file. With no model it returns
			// false. Any exception is shown in a message box and yields false, and only a
			// successful write clears IsDirty.
			if (m_PortalProcess == null)
				return false;
			
			bool handled = false;
			try
			{
				string _file = GetDesignerFileName();
				m_Designer.Save(_file);
				handled = true;
			}
			catch(Exception ex) { MessageBox.Show(ex.ToString()); }
			
			finally
			{
				if (handled)
					IsDirty = false;
			}
			return handled;
		}

		public object SelectedElement
		{
			// Setting is ignored and reading always returns null.
			set {}
			get {return null;}
		}
		#endregion

		#region IProcessModelDesigner Members
		/// <summary>
		/// Deletes the model along with the element hold.
		/// </summary>
		public void OnDelete()
		{
			//Remove the Diagram File
			string designerFile = GetDesignerFileName();
			// The diagram file, named after the process UMID, is deleted first; then the process
			// is removed from the portal and the window, if there is one, is closed.
			if (File.Exists(designerFile))
				File.Delete(designerFile);

			//Remove the Process from the Portal it self
			oXPortalManager.Manager.RemoveProcess(m_PortalProcess);

			if (m_WorkspaceWindow != null)
			{
				m_WorkspaceWindow.CloseWindow(true);
			}
		}
		#endregion

		#region IDesignerContent Members

		
		/// <summary>
		/// Returns the control the holds the document to appear inside th workspac
		/// </summary>
		/// 
		public System.Windows.Forms.Control Control
		{
			get{ return this; }
		}

		public IWorkspaceWindow WorkspaceWindow
		{
			get	{ return m_WorkspaceWindow; }
			set
			{
				// The handler is detached from the old window before being attached to the new
				// one, so a replaced window no longer moves this toolbar. A new delegate for the
				// same method and target compares equal, which lets -= find it.
				if (m_WorkspaceWindow != null)
					m_WorkspaceWindow.WindowSelected -= new EventHandler(m_WorkspaceWindow_WindowSelected);

				m_WorkspaceWindow = value;
				if (m_WorkspaceWindow != null)
					m_WorkspaceWindow.WindowSelected += new EventHandler(m_WorkspaceWindow_WindowSelected);
			}
		}

		/// <summary>
		/// The selected designer puts its toolbar on the IDE's toolbar.
		/// </summary>
		private void m_WorkspaceWindow_WindowSelected(object sender, EventArgs e)
		{
			// Removing by ToolBarID before adding keeps a single copy of this toolbar when the
			// window is selected again.
			IToolBarService toolBarService = (IToolBarService)oXIDEServices.Services.GetService(typeof(IToolBarService));
			toolBarService.Remove(ToolBarID);
			toolBarService.Add(this);
		}

		#endregion

		#region IWindowContent Members

		/// <summary>
		/// Stores whether the model is dirty or not
		/// </summary>
		public bool IsDirty
		{
			get	{ return m_IsDirty; }
			set 
			{ 
				// DirtyChanged fires on every assignment, even when the value is unchanged.
				m_IsDirty = value; 

				if (DirtyChanged != null)
					DirtyChanged(this , new System.EventArgs());
			}
		}

		/// <summary>
		/// Should return a bool value indicatin wheter the content is Readonly or not
		/// </summary>
		public bool IsReadOnly
		{
			get{ return false; }
			set {}
		}

		/// <summary>
		/// Should return a bool value indicatin wheter the content is View Only or
		/// not
		/// </summary>
		public bool IsViewOnly
		{
			get{ return false; }
			set {}
		}

		/// <summary>
		/// Chould return a boolean value indicationg wheter the control may go off the
		/// work space 
		/// </summary>
		public bool CloseContent()
		{
			return true;
		}


		/// <summary>
		/// Should return a list of objects selected in the designer 
		/// </summary>
		public IEnumerable GetObjects()
		{
			// Returns every element on the canvas, not only the selected ones, copied into a new
			// list.
			List<object> objects = new List<object>();
			foreach(obleRix.Diagram.BaseElement element in m_Designer.Document.Elements)
			{
				objects.Add(element);
			}

			return objects;
		}

		/// <summary>
		/// Should return a single object selected in the designer
		/// </summary>
		#region IPropertyGridObject
		public object SelectedObject
		{
			get{ return m_SelectedObject; }
			set 
			{ 
				// Selecting from the grid clears the canvas selection, switches to select mode and
				// selects the element; the value must be a BaseElement, or the cast throws.
				m_SelectedObject = value; 
				m_Designer.Document.ClearSelection();
				m_Designer.Document.Action = obleRix.Diagram.DesignerAction.Select;
				m_Designer.Document.SelectElement((obleRix.Diagram.BaseElement)m_SelectedObject);
				if (SelectedGridObjectChanged != null)
					SelectedGridObjectChanged(this , new System.EventArgs());
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// Finds the first rectangle whose bound model is the same object as Node, compared by
		/// reference, and returns null if there is none.
		/// </summary>
		private RectangleNode GetRectangleNode(IBaseModel Node)
		{
			RectangleNode returnElement = null;
			foreach(obleRix.Diagram.BaseElement element in m_Designer.Document.Elements)
			{
				if (element is RectangleNode)
				{
					if (element.DesignerModel == Node)
					{
						returnElement = (RectangleNode)element;
						break;
					}
				}
			}
			return returnElement;
		}
		#region IToolBarCommandProvider Members

		/// <summary>
		/// Should return valid IToolBarCommands implementing objects that
		/// will then be appended to the toolbar.
		/// </summary>
		public IToolBarCommand[] ToolBarCommands
		{
			get { return this.m_ToolBarCommandProvider.ToolBarCommands; }
		}

		/// <summary>
		/// A unique string identifying the toolbar. This ID will be used
		/// when refferring positions etc. 
		/// </summary>
		public string ToolBarID
		{
			get { return this.m_ToolBarCommandProvider.ToolBarID; }
		}

		#endregion

		#region IUndoRedoManager Members
		public UndoRedoManager Manager
		{
			get { return m_UndoRedoManager; }
		}

		#endregion

		/// <summary>
		/// Returns the internal diagram designer
		/// </summary>
		public obleRix.Diagram.Designer DiagramDesigner
		{
			get { return m_Designer; }
		}

		/// <summary>
		/// Builds the diagram path beside the portal descriptor: for a descriptor Portals\Shop.xml
		/// it is Portals\Shop\Designer\Processes, then the process UMID plus .xml. The directory is
		/// created on demand, so even asking for the name can create folders, and m_PortalProcess
		/// must be non-null.
		/// </summary>
		private string GetDesignerFileName()
		{
			FileInfo fi = new FileInfo(oXPortalManager.Manager.PortalDescriptorFile);
			string directory = fi.DirectoryName + "\\" + fi.Name.Replace(fi.Extension , "") + "\\Designer\\Processes";
			if (!Directory.Exists(directory))
				Directory.CreateDirectory(directory);

			string _file = directory + "\\" + m_PortalProcess.UMID + ".xml"; 
			return _file;
		}
		/// <summary>
		/// Searches the transitions of every node in the process and returns the first one whose
		/// UMID matches, or null.
		/// </summary>
		private IBaseModel GetTransByUMID(string UMID)
		{
			foreach(IProcessNode node in m_PortalProcess.Nodes)
			{
				foreach(INodeTransition trans in node.TransitionCollection)
				{
					if (trans.UMID == UMID)
						return trans;
				}
			}
			return null;
		}

		private IBaseModel GetNodeByUMID(string UMID)
		{
			foreach(IProcessNode node in m_PortalProcess.Nodes)
			{
				if (node.UMID == UMID)
					return node;
			}

			return null;
		}

		/// <summary>
		/// Collects the transitions whose UMID no canvas element carries. Each check scans all
		/// elements, so the cost grows with the number of transitions times the number of elements.
		/// </summary>
		private NodeTransitionCollection GetMissingTransitions()
		{
			NodeTransitionCollection missingTrans = new NodeTransitionCollection();
			foreach(IProcessNode node in m_PortalProcess.Nodes)
			{
				foreach(INodeTransition trans in node.TransitionCollection)
				{
					obleRix.Diagram.BaseElement element = GetElementByUMID(trans.UMID);
					if (element == null)
						missingTrans.Add(trans);
				}
			}
			return missingTrans;
		}


		/// <summary>
		/// Matches on each element's stored DesignerModelUMID and returns the first hit, or null;
		/// nodes and transitions are both looked up this way.
		/// </summary>
		private obleRix.Diagram.BaseElement GetElementByUMID(string UMID)
		{
			foreach(obleRix.Diagram.BaseElement element in m_Designer.Document.Elements)
			{
				if (element.DesignerModelUMID  == UMID)
					return element;
			}
			return null;
		}

		/// <summary>
		/// Collects the process nodes that no canvas element refers to; the Model setter lays these
		/// out as new rectangles.
		/// </summary>
		private ProcessNodeCollection GetMissingNodes()
		{
			ProcessNodeCollection missingNodes = new ProcessNodeCollection();
			foreach(IProcessNode node in m_PortalProcess.Nodes)
			{
				obleRix.Diagram.BaseElement element = GetElementByUMID(node.UMID);
				if (element == null)
					missingNodes.Add(node);
			}
			return missingNodes;
		}

		#region IUndoRedoManager Members

		public PortalBuilder.IDE.PropertyGridValueEventHandler PropertyGridValueChanged
		{
			get { return null; }
		}

		#endregion

		/// <summary>
		/// Reads the global mouse button state and tests the element itself, not its bound model,
		/// for IProcessNode.
		/// </summary>
		private void m_Designer_ElementMouseDown(object sender, ElementMouseEventArgs e)
		{
			if (Control.MouseButtons == MouseButtons.Right)
			{
				BaseElement element = e.Element;

				if (element is IProcessNode)
				{
					IProcessNode node = element as IProcessNode;
					PortalBuilder.Base.IMenuService menuService = (PortalBuilder.Base.IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.IMenuService));

					menuService.ShowContextMenu(@"PortalBuilder\ProcessDesigner\ConextMenu\ProcessNode\", node, this, new System.Drawing.Point(e.X, e.Y));
				}
			}
		}

		private void m_Designer_ElementMouseUp(object sender, ElementMouseEventArgs e)
		{
			// Context menus open on release of the right button, and only for elements bound to a process node.
			if (e.MouseButton == MouseButtons.Right)
			{
				BaseElement element = e.Element;									

				if (element.DesignerModel is IProcessNode)
				{
					IProcessNode node = element.DesignerModel as IProcessNode;
					// The menu is chosen by a fixed path and receives the bound node, this
					// designer and the event's X and Y as its position.
					PortalBuilder.Base.IMenuService menuService = (PortalBuilder.Base.IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.IMenuService));
					
					menuService.ShowContextMenu(@"PortalBuilder\ProcessDesigner\ConextMenu\ProcessNode\", node, this, new System.Drawing.Point(e.X, e.Y));
					
				}
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container that owns imageList1 is disposed only on an explicit
			// Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Stores the internal reference ot the Simple ToolBar command provider
		/// </summary>
		private ToolBarCommandProvider	m_ToolBarCommandProvider = new ToolBarCommandProvider();

		/// <summary>
		/// The toggle groups the four tool slots that the constructor fills; these toolbar parts
		/// are created together with the control.
		/// </summary>
		private ToolBarToggle			m_tbToggle = new ToolBarToggle();
		private ToolBarCheckBox			m_tbchkResize = new ToolBarCheckBox();
		private ToolBarDropDown			m_tbdpAddElement = new ToolBarDropDown();
		private ToolBarButton			m_tbbAddRect = new ToolBarButton();
		private ToolBarButton			m_tbbAddCommentBox = new ToolBarButton();
		private ToolBarDropDown			m_tbdpAddLink = new ToolBarDropDown();
		private ToolBarButton			m_tbbAddStraitLink = new ToolBarButton();
		private ToolBarButton			m_tbbAddRightAngleLink = new ToolBarButton();
		private ToolBarDropDown			m_tbdpZoom = new ToolBarDropDown();
		private ToolBarButton			m_tbbZoom10 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom25 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom50 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom75 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom100 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom150 = new ToolBarButton();
		private ToolBarButton			m_tbbZoom200 = new ToolBarButton();
		
		#endregion

		/// <summary>
		/// Loads the image list from the control's resources with Silver as the transparent colour;
		/// the constructor uses the first four images.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProcessDesigner));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			// 
			// ucProcessDesigner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucProcessDesigner";
			this.Size = new System.Drawing.Size(292, 233);
			this.ResumeLayout(false);

		}
	}
}
