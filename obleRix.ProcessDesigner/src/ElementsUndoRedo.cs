/*
 * Undo and redo items for adding and removing diagram elements in the process designer. Each
 * operation finds the ucProcessDesigner through the manager's Owner and then either deletes the
 * stored element from the diagram document or puts it back. Putting it back keeps the process
 * model in step: a link is recreated and its transition re-registered on the start node, and a
 * node is added to the process's Nodes. RequireUndo is false during the change, and on an
 * exception the message is shown and the item stays off the other list.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.Undo;
using PortalBuilder.IDE;
using PortalBuilder;
using PortalBuilder.Model;
using obleRix.Diagram;

namespace PortalBuilder.ProcessDesigner
{
	public class ElementAddUndoRedo : UndoRedoManager.UndoRedoStackItem
	{
		private BaseElement m_Element=null;

		public ElementAddUndoRedo(BaseElement element):base(element,"AddElement","")
		{
			this.m_Element = element;
		}

		~ElementAddUndoRedo()
		{
			m_Element = null;
		}

		public override void Undo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				// The view comes from an as cast, so an owner that is not a ucProcessDesigner
				// leads to an exception that the catch below reports.
				ucProcessDesigner view = undoRedoManager.Owner as ucProcessDesigner;
				view.DiagramDesigner.Document.DeleteElement(this.m_Element);
				undoRedoManager.AddToRedo(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}

		public override void Redo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;

				ucProcessDesigner view = undoRedoManager.Owner as ucProcessDesigner;

				// Links are not re-added as the old object. AddLink builds a new link between the
				// same two connectors with the same type and model, and m_Element is replaced by
				// it, so a later Undo deletes the link that is actually in the document.
				if(this.m_Element is BaseLinkElement)
				{
					BaseLinkElement element = (BaseLinkElement)this.m_Element;
					BaseLinkElement newElement = view.DiagramDesigner.Document.AddLink(element.Connector1, element.Connector2, element.TypeOfLink, element.DesignerModel);
					((IProcessNode)newElement.StartNode.DesignerModel).TransitionCollection.Add((INodeTransition)newElement.DesignerModel);
					this.m_Element = newElement;
					element = null;
					view.DiagramDesigner.Refresh();
				}else
				{
					// Other elements are re-added as the same object; only those whose model is an
					// IProcessNode are also added to the process's Nodes.
					view.DiagramDesigner.Document.AddElement(this.m_Element);
					if (this.m_Element.DesignerModel is IProcessNode)
						((IPortalProcess)view.Model).Nodes.Add((IProcessNode)this.m_Element.DesignerModel);
				}
				
				undoRedoManager.AddToUndo(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}
	}

	public class ElementRemoveUndoRedo : UndoRedoManager.UndoRedoStackItem
	{
		private BaseElement m_Element=null;

		public ElementRemoveUndoRedo(BaseElement element):base(element,"RemoveElement","")
		{
			this.m_Element = element;
		}

		~ElementRemoveUndoRedo()
		{
			m_Element = null;
		}

		public override void Undo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				ucProcessDesigner view = undoRedoManager.Owner as ucProcessDesigner;
				// Restoring mirrors ElementAddUndoRedo.Redo, including swapping m_Element for the
				// newly built link.
				if(this.m_Element is BaseLinkElement)
				{
					BaseLinkElement element = (BaseLinkElement)this.m_Element;
					BaseLinkElement newElement = view.DiagramDesigner.Document.AddLink(element.Connector1, element.Connector2, element.TypeOfLink, element.DesignerModel);
					((IProcessNode)newElement.StartNode.DesignerModel).TransitionCollection.Add((INodeTransition)newElement.DesignerModel);
					this.m_Element = newElement;
					element = null;
					view.DiagramDesigner.Refresh();
				}else
				{
					view.DiagramDesigner.Document.AddElement(this.m_Element);
					if (this.m_Element.DesignerModel is IProcessNode)
						((IPortalProcess)view.Model).Nodes.Add((IProcessNode)this.m_Element.DesignerModel);
				}
				undoRedoManager.AddToRedo(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}

		public override void Redo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				ucProcessDesigner view = undoRedoManager.Owner as ucProcessDesigner;

				view.DiagramDesigner.Document.DeleteElement(this.m_Element);

				undoRedoManager.AddToUndo(this);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}
	}
}
