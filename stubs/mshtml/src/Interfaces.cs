/*
 * Stand-in of IE's HTML engine (mshtml): the COM interfaces of the document, its elements, its
 * selection and its ranges, with only the members the page designer calls.
 */
namespace mshtml
{
    public interface IHTMLStyle
    {
        object left { get; }
        object top { get; }
        float posWidth { get; }
        float posHeight { get; }
    }

    public interface IHTMLElement
    {
        IHTMLStyle style { get; }
        string outerHTML { get; set; }
    }

    public interface IHTMLElement2
    {
        object createControlRange();
    }

    public interface IHTMLElement3
    {
        string contentEditable { get; set; }
    }

    public interface IHTMLSelectionObject
    {
        string type { get; }
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        void pasteHTML(string html);
        void select();
    }

    public interface IHTMLControlRange
    {
        int length { get; }
        void select();
        void remove(int index);
        IHTMLElement item(int index);
    }

    public interface IHTMLEventObj
    {
        int x { get; }
        int y { get; }
    }

    public class HTMLBody
    {
    }
}
