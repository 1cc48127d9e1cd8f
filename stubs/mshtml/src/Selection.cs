/*
 * Stand-in of IE's HTML engine (mshtml): the document object of design mode, its selection, and
 * the text and control ranges the selection gives.
 */
using System.Collections.Generic;

namespace mshtml
{
    public class HTMLDocument
    {
        private HtmlDocument m_Document;
        private string m_DesignMode = "Off";

        internal HTMLDocument(HtmlDocument document)
        {
            m_Document = document;
        }

        public string designMode
        {
            get { return m_DesignMode; }
            // Only stored: the move and resize handling runs whatever this holds, while mshtml
            // edits only when design mode is On.
            set { m_DesignMode = value; }
        }

        public IHTMLSelectionObject selection
        {
            get { return new SelectionObject(m_Document); }
        }

        public object body
        {
            // A new, empty object on each read, not the document's body element as in mshtml.
            get { return new HTMLBody(); }
        }
    }

    internal class SelectionObject : IHTMLSelectionObject
    {
        private HtmlDocument m_Document;

        internal SelectionObject(HtmlDocument document)
        {
            m_Document = document;
        }

        public string type
        {
            // Never reports Text, which mshtml gives for a text selection.
            get { return m_Document.m_Selection.Count > 0 ? "Control" : "None"; }
        }

        public object createRange()
        {
            if (m_Document.m_Selection.Count > 0)
                return new ControlRange(m_Document, new List<HtmlElement>(m_Document.m_Selection));
            return new TxtRange(m_Document);
        }
    }

    /// <summary>
    /// The caret of an empty selection: pasting puts the HTML at the end of the body.
    /// </summary>
    internal class TxtRange : IHTMLTxtRange
    {
        private HtmlDocument m_Document;

        internal TxtRange(HtmlDocument document)
        {
            m_Document = document;
        }

        public void pasteHTML(string html)
        {
            m_Document.Body.InnerHtml = m_Document.Body.InnerHtml + html;
        }

        public void select()
        {
            m_Document.m_Selection.Clear();
            m_Document.OnChanged();
        }
    }

    internal class ControlRange : IHTMLControlRange
    {
        private HtmlDocument m_Document;
        private List<HtmlElement> m_Elements;

        internal ControlRange(HtmlDocument document, List<HtmlElement> elements)
        {
            m_Document = document;
            m_Elements = elements;
        }

        public int length
        {
            get { return m_Elements.Count; }
        }

        public void select()
        {
            m_Document.m_Selection.Clear();
            m_Document.m_Selection.AddRange(m_Elements);
            m_Document.OnChanged();
        }

        public void remove(int index)
        {
            m_Elements.RemoveAt(index);
        }

        public IHTMLElement item(int index)
        {
            return m_Elements[index];
        }
    }
}
