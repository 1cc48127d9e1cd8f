/*
 * Shows output-pad text in a read-only rich text box. Write and WriteLine wrap text in an
 * OutputMsg and add it to a CQueuer that Initialize creates. The queuer's OnQue callback passes
 * each message to AppendText through Control.Invoke, so the text box is updated on its own thread.
 * AppendText styles the text it has just added, starting at startIndex, which holds the text
 * length after the previous append. The queuer is stopped and cleared away when the main form
 * closes, in Dispose, or in the finalizer, and messages sent after that are not shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace obleRix.OutputPad
{
    public class ucOutputPad : UserControl, IOutputPad
    {
        private System.ComponentModel.IContainer components = null;
        private RichTextBox rtbMessages;
        private bool m_IsInitialize = false;
        private String m_Title = String.Empty;
        private Bitmap m_Icon = null;
        /// <summary>
        /// Null until Initialize runs, and null again once the queue has been stopped; every caller
        /// reads it into a local variable and checks it before use.
        /// </summary>
        private CQueuer<OutputMsg> m_MSGQueuer = null;
        /// <summary>
        /// Character offset where the next appended message begins, which is the end of the text
        /// after the last append; Clear resets it to 0.
        /// </summary>
        private int startIndex = 0;

        public ucOutputPad()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            m_Title = "Output";
        }

        /// <summary>
        /// Stops the queue if the control is finalized without Dispose having stopped it.
        /// </summary>
        ~ucOutputPad()
        {
            if (m_MSGQueuer != null)
            {
                m_MSGQueuer.Stop();
                m_MSGQueuer.Dispose();
                m_MSGQueuer = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_MSGQueuer != null)
            {
                m_MSGQueuer.Stop();
                m_MSGQueuer.Dispose();
                m_MSGQueuer = null;
            }

            // Only Initialize attaches the FormClosed handler, so it is detached only when
            // Initialize has run.
            if (disposing && m_IsInitialize)
            {
                oXWorkSpace.WorkSpace.MainForm.FormClosed -= new FormClosedEventHandler(MainForm_FormClosed);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// æӷзs֭n
        /// </summary>
        /// <param name="msg">msg</param>
        public void Write(String msg)
        {
            // Write and WriteLine only enqueue. If Initialize has not run yet, or the queue was
            // stopped when the main form closed, m_MSGQueuer is null and the message is dropped.
            OutputMsg msgObject = new OutputMsg(MsgType.Write, msg, OutputMsgStyle.Default);
            Enqueue(msgObject);
        }

        /// <summary>
        /// æӷзs֭nAں
        /// </summary>
        /// <param name="msg">msg</param>
        public void WriteLine(String msg)
        {
            OutputMsg msgObject = new OutputMsg(MsgType.WriteLine, msg, OutputMsgStyle.Default);
            Enqueue(msgObject);
        }

        /// <summary>
        /// æӷzmsg
        /// </summary>
        /// <param name="msg">msg</param>
        /// <param name="msgStyle">msgStyle</param>
        public void Write(String msg, OutputMsgStyle msgStyle)
        {
            OutputMsg msgObject = new OutputMsg(MsgType.Write, msg, msgStyle);
            Enqueue(msgObject);
        }

        /// <summary>
        /// æӷzmsgAں
        /// </summary>
        /// <param name="msg">msg</param>
        /// <param name="msgStyle">msgStyle</param>
        public void WriteLine(String msg, OutputMsgStyle msgStyle)
        {
            OutputMsg msgObject = new OutputMsg(MsgType.WriteLine, msg, msgStyle);
            Enqueue(msgObject);
        }

        /// <summary>
        /// M
        /// </summary>
        public void Clear()
        {
            // Pending messages are dropped before the box is emptied, and startIndex is reset so
            // the next append is styled from position 0.
            CQueuer<OutputMsg> queuer = m_MSGQueuer;
            if (queuer != null)
                queuer.ClearQue();
            rtbMessages.Clear();
            startIndex = 0;
        }

        // The queue is read once, so a Stop on another thread cannot null it between the check and
        // the call.
        private void Enqueue(OutputMsg msgObject)
        {
            CQueuer<OutputMsg> queuer = m_MSGQueuer;
            if (queuer != null)
                queuer.AddQue(msgObject);
        }

        #region IOutputPad Memthods

        /// <summary>
        /// 歶Output padr
        /// </summary>
        public String Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        /// <summary>
        /// 歶Output pad icon
        /// </summary>
        public Bitmap Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        #endregion IOutputPad Memthods


        #region IPadContent ̈́

        /// <summary>
        /// A query To gEUserControl
        /// </summary>
        public Control Control { get { return this; } }

        /// <summary>
        /// Vregetl`ָ pad 
        /// </summary>
        public void RedrawContent()
        { }

        #endregion IPadContent ̈́

        #region EventHandler Define

        /// <summary>
        /// Td gpad title 
        /// </summary>
        public event EventHandler TitleChanged;

        /// <summary>
        /// Td gpad icon 
        /// </summary>
        public event EventHandler IconChanged;

        #endregion EventHandler Define

        #region Property

        /// <summary>
        /// ܪpad name
        /// </summary>
        public string PadName
        {
            get
            {
                return "OutputPad";
            }
        }
        #endregion Property


        #region IPadContent Memthods

        /// <summary>
        /// Output pad l
        /// </summary>
        public void Initialize()
        {
            m_IsInitialize = true;

            // Initialize must run before any Write or WriteLine, or those messages are not shown.
            m_MSGQueuer = new CQueuer<OutputMsg>(ThreadPriority.BelowNormal, "OUTPUT_PAD_THREAD");
            // The handler is attached before Start, so a handler is already in place when the
            // queue begins running.
            m_MSGQueuer.OnQue += new QueuerEventHandler<OutputMsg>(m_MSGQueuer_OnQue);
            m_MSGQueuer.Start();

            // Lets the queue stop when the main form closes, without waiting for this control to
            // be disposed.
            oXWorkSpace.WorkSpace.MainForm.FormClosed +=new FormClosedEventHandler(MainForm_FormClosed);

            rtbMessages.AutoWordSelection = true;
            rtbMessages.DetectUrls = true;
            rtbMessages.Multiline = true;
        }

        /// <summary>
        /// Form̶i
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">э</param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Once this sets m_MSGQueuer to null, Dispose and the finalizer skip the stop, and new
            // messages are dropped.
            if (m_MSGQueuer != null)
            {
                m_MSGQueuer.Stop();
                m_MSGQueuer.Dispose();
                m_MSGQueuer = null;
            }
        }
        #endregion IPadContent Memthods

        #region IDEPlugin Memthods

        /// <summary>
        /// pad l̓h?
        /// </summary>
        public bool IsInitialize { get { return m_IsInitialize; } }

        #endregion IDEPlugin Memthods

        #region Queue

        /// <summary>
        /// Delegate used to append text on the UI thread
        /// </summary>
        /// <param name="msg">message text</param>
        /// <param name="msgStyle">message style</param>
        internal delegate void ApendTextDelegate(String msg, OutputMsgStyle msgStyle);

        /// <summary>
        /// CQueuer Event Callback
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="queueObj">userں</param>
        private void m_MSGQueuer_OnQue(CQueuer<OutputMsg> sender, OutputMsg queueObj)
        {
            // WriteLine puts its newline before its text, not after it. For example,
            // WriteLine("a") and then WriteLine("b") on an empty box give "\na\nb".
            if (queueObj.MsgType == MsgType.Write)
            {
                // Invoke waits until the UI thread has finished the append, so the messages from
                // this callback appear in the order they were handled.
                rtbMessages.Invoke(new ApendTextDelegate(this.AppendText), queueObj.Msg, queueObj.MsgStyle);
            }
            else
            {
                // The newline is appended on its own in the default style, so the message's style
                // covers only the message text.
                rtbMessages.Invoke(new ApendTextDelegate(this.AppendText), "\n", OutputMsgStyle.Default);
                rtbMessages.Invoke(new ApendTextDelegate(this.AppendText), queueObj.Msg, queueObj.MsgStyle);
            }
        }

        /// <summary>
        /// CQueuer Event Call back̈́A [J Output msg
        /// </summary>
        /// <param name="msg">message text</param>
        /// <param name="msgStyle">message style</param>
        private void AppendText(String msg, OutputMsgStyle msgStyle)
        {
            // For example, with "ab" already shown, startIndex is 2. Appending "cd" gives "abcd",
            // Select(2, 2) styles "cd", and startIndex becomes 4.
            rtbMessages.AppendText(msg);
            rtbMessages.Select(startIndex, msg.Length);
            // msgStyle must not be null here, because its font and colours are read to style the
            // selection.
            rtbMessages.SelectionFont = msgStyle.GetFont();
            rtbMessages.SelectionColor = msgStyle.ForeColor;
            rtbMessages.SelectionBackColor = msgStyle.BackColor;
            // The full text length is used, so the span styled next starts just after this
            // message.
            startIndex = rtbMessages.Text.Length;
            // Scrolls to the selection just made, which keeps the newest message in view.
            rtbMessages.ScrollToCaret();
        }

        #endregion Queue

        #region InitializeComponent

        /// <summary>
        /// DesignerϥΪ̤padž˪l
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbMessages = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbMessages
            // 
            this.rtbMessages.BackColor = System.Drawing.Color.White;
            this.rtbMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessages.Location = new System.Drawing.Point(10, 0);
            this.rtbMessages.Name = "rtbMessages";
            this.rtbMessages.ReadOnly = true;
            this.rtbMessages.Size = new System.Drawing.Size(340, 266);
            this.rtbMessages.TabIndex = 0;
            this.rtbMessages.Text = "";
            // 
            // ucOutputPad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rtbMessages);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucOutputPad";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.Size = new System.Drawing.Size(350, 266);
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent
    }
}
