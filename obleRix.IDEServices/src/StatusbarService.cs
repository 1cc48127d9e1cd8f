/*
 * Status-bar service. Initialization builds a strip holding one 250-pixel message label, after
 * which callers can show text there and host extra controls on the left or right side. Hosted
 * controls are kept in a list, and their positions serve as the IDs handed back to callers.
 * InitilizeService has to run before any other member, because the strip and the label are only
 * created there.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using System.Collections.Generic;
using System.Drawing;  
namespace PortalBuilder.IDEServices
{
	public class StatusbarService : AbstractService, IStatusbarService
	{
		private StatusStrip m_StatusStrip;
		private ToolStripStatusLabel lbl;

		/// <summary>
		/// Entries stay in this list after removal, so each returned ID keeps naming the same
		/// position.
		/// </summary>
		private List<ToolStripControlHost> m_Controls = new List<ToolStripControlHost>();

		public StatusbarService():base()
		{
		}

		
		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
			m_StatusStrip = new StatusStrip();
			m_StatusStrip.AllowItemReorder = true;
			m_StatusStrip.AutoSize = false;
			m_StatusStrip.Font = new System.Drawing.Font("Verdana", 8f);
			m_StatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			m_StatusStrip.SizingGrip = false;
			m_StatusStrip.Stretch = true;
			
			lbl = new ToolStripStatusLabel();
			lbl.Alignment = System.Windows.Forms.ToolStripItemAlignment.Left;
			lbl.AutoSize = false;
			lbl.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
			lbl.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
			lbl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			
			lbl.Width = 250;
			
			lbl.TextAlign = ContentAlignment.MiddleLeft;
			m_StatusStrip.Items.Add(lbl);

			m_IsInitalized = true;
		}

		public Control Control
		{
			get { return m_StatusStrip; }
		}

		public void SetMessage(string msg)
		{
			SetMessageInvoke(msg);
		}

		public int AddStatusControl(Control con, int width, bool left)
		{
			ToolStripControlHost host = new ToolStripControlHost(con);
				
			if (left)
				host.Alignment = ToolStripItemAlignment.Left;
			else
				host.Alignment = ToolStripItemAlignment.Right;

			host.AutoSize = false;
			host.Width = width;
			host.Height = m_StatusStrip.Height;
			// Keeps the hosted control 4 pixels shorter than the strip; for example, a 22-pixel
			// strip gives a control 18 high.
			con.Height = host.Height - 4;
			m_StatusStrip.Items.Add(host);
		
			m_Controls.Add(host);

			// The ID is the host's position in m_Controls: the first control gets 0 and the second
			// gets 1.
			return m_Controls.Count - 1;
		}

		public void RemoveControl(int conID)
		{
			// An ID outside the list throws ArgumentOutOfRangeException.
			ToolStripControlHost item = m_Controls[conID];
			m_StatusStrip.Items.Remove(item);
			item.Dispose();
		}

		internal delegate void SetMessageDelegate(string msg);

		private void SetMessageInvoke(string msg)
		{
			lbl.Text = msg;
			Console.WriteLine(m_StatusStrip.Handle);
			// Invoke runs Refresh on the thread that owns the strip and waits for it to finish.
			// Invoke needs a window handle, and reading Handle on the line above creates one if it
			// is missing.
			m_StatusStrip.Invoke(new MethodInvoker(m_StatusStrip.Refresh));
		}

	}
}
