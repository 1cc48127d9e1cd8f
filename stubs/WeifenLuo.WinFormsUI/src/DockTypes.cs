// A small stand-in for the docking library (WeifenLuo.WinFormsUI) the workspace was written against,
// on plain WinForms: the enums, the delegate and the interface its callers name.

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// Where a content is shown: as a document tab in the middle, or as a pad on a side.
    /// The bottom auto-hide state simply docks at the bottom.
    /// </summary>
    public enum DockState
    {
        Document,
        DockLeft,
        DockRight,
        DockBottomAutoHide
    }

    /// <summary>
    /// How documents are shown. Documents are always tabs here.
    /// </summary>
    public enum DocumentStyles
    {
        DockingWindow
    }

    /// <summary>
    /// Maps a persist string read from a saved layout back to its content (null: leave it out).
    /// </summary>
    public delegate IDockContent DeserializeDockContent(string persistString);

    /// <summary>
    /// A content a DockPanel can show.
    /// </summary>
    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }
}
