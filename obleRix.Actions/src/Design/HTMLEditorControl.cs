using System;
using System.Drawing;
using System.Drawing.Text;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using mshtml;

namespace Design
{
	/// <summary>
	/// Type of Selection At Caret Location
	/// </summary>
	public enum SelectionType
	{
		/// <summary>
		/// Text Selection At Cursor Position
		/// </summary>
		Text,		
		/// <summary>
		/// Control Selection At Cursor Position
		/// </summary>
		Control,		
		/// <summary>
		/// No Selection At Cursor Position
		/// </summary>
		None		
	}

    /// <summary>
    /// Font Size of Text Selected, Defaulted to NA, or No Selection
    /// </summary>
    public enum FontSize
    {
        /// <summary>
        /// 8 Point Font Size
        /// </summary>
        One,

        /// <summary>
        /// 10 Point Font Size
        /// </summary>
        Two,

        /// <summary>
        /// 12 Point Font Size
        /// </summary>
        Three,

        /// <summary>
        /// 14 Point Font Size
        /// </summary>
        Four,

        /// <summary>
        /// 18 Point Font Size
        /// </summary>
        Five,

        /// <summary>
        /// 24 Point Font Size
        /// </summary>
        Six,

        /// <summary>
        /// 36 Point Font Size
        /// </summary>
        Seven,

        /// <summary>
        /// No Font Size Selected
        /// </summary>
        NA
    }


	/// <summary>
	/// Ready State of Document
	/// </summary>
	public enum ReadyState
	{
		/// <summary>
		/// Document Uninitialized
		/// </summary>
		Uninitialized,		
		/// <summary>
		/// Document Loading
		/// </summary>
		Loading,		
		/// <summary>
		/// Document Loaded
		/// </summary>
		Loaded,		
		/// <summary>
		/// Document Interactive
		/// </summary>
		Interactive,		
		/// <summary>
		/// Document Completed Loading
		/// </summary>
		Complete		
	}
}
