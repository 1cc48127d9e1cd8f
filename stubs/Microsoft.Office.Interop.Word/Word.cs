/*
 * Stand-in for the Word interop types that WordAutomation calls. Word is not run: a document is
 * the text of its file, Find.Execute searches and replaces in that text, and SaveAs writes it.
 */
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public class Application
    {
        private Documents m_Documents = new Documents();

        public Documents Documents
        {
            get { return m_Documents; }
        }

        public void Quit()
        {
        }
    }

    public class Documents
    {
        public Document Open(object FileName)
        {
            return new Document(File.ReadAllText((string)FileName, Encoding.UTF8));
        }
    }

    public class Document
    {
        private Range m_Content;

        internal Document(string text)
        {
            m_Content = new Range(text);
        }

        public Range Content
        {
            get { return m_Content; }
        }

        public void SaveAs(object FileName)
        {
            File.WriteAllText((string)FileName, m_Content.Text, Encoding.UTF8);
        }

        public void Close()
        {
        }
    }

    public class Range
    {
        private Find m_Find;

        internal Range(string text)
        {
            Text = text;
            m_Find = new Find(this);
        }

        public string Text { get; set; }

        public Find Find
        {
            get { return m_Find; }
        }
    }

    public class Find
    {
        private Range m_Range;

        internal Find(Range range)
        {
            m_Range = range;
        }

        /// <summary>
        /// Returns whether FindText occurs; with a Replace other than none, replaces the first or
        /// every occurrence by ReplaceWith.
        /// </summary>
        public bool Execute(object FindText = null, object ReplaceWith = null, object Replace = null)
        {
            string find = (string)FindText;
            int index = m_Range.Text.IndexOf(find);
            if (index < 0)
                return false;
            WdReplace replace = Replace == null ? WdReplace.wdReplaceNone : (WdReplace)Replace;
            string with = ReplaceWith == null ? string.Empty : ReplaceWith.ToString();
            if (replace == WdReplace.wdReplaceAll)
                m_Range.Text = m_Range.Text.Replace(find, with);
            else if (replace == WdReplace.wdReplaceOne)
                m_Range.Text = m_Range.Text.Remove(index, find.Length).Insert(index, with);
            return true;
        }
    }
}
