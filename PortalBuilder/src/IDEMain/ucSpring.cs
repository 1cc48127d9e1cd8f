/*
 * A Windows Forms timer moves the lit index through 0 to 4 every 150 ms and invalidates. OnPaint
 * then redraws five dots, with the lit one in white.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IDEMain
{
    /// <summary>
    /// The busy sign of the splash screen: a row of dots, one of them lit in turn.
    /// </summary>
    public class ucSpring : UserControl
    {
        private Timer m_Timer;
        private int m_Step = 0;

        public ucSpring()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            m_Timer = new Timer();
            m_Timer.Interval = 150;
            m_Timer.Tick += delegate { m_Step = (m_Step + 1) % 5; Invalidate(); };
            m_Timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Worked example for a 100×30 control: size is min(10, 10) = 10, so the dots sit 20
            // apart at x 5, 25, 45, 65 and 85, with y = 10.
            int size = Math.Min(Height / 3, Width / 10);
            for (int i = 0; i < 5; i++)
            {
                using (Brush brush = new SolidBrush(i == m_Step ? Color.White : Color.Gray))
                    e.Graphics.FillEllipse(brush, Width / 2 + (i - 2) * size * 2 - size / 2, (Height - size) / 2, size, size);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only on explicit disposal, which stops the ticks from
            // invalidating a disposed control.
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
