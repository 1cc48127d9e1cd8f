/*
 * Reads and fills Word report templates through Word. A placeholder is a word in square brackets,
 * such as [Name]: GetVarWords lists each one once, and ReplaceWords writes a copy of the template
 * with every placeholder replaced by the value paired with it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;

namespace PortalBuilder.Actions
{
    public class WordAutomation
    {
        public List<string> GetVarWords(string FilePath)
        {
            List<string> words = new List<string>();
            Word.Application word = new Word.Application();
            Word.Document document = word.Documents.Open(FilePath);
            try
            {
                foreach (Match match in Regex.Matches(document.Content.Text, @"\[[^\[\]\r\n]+\]"))
                    if (!words.Contains(match.Value))
                        words.Add(match.Value);
            }
            finally
            {
                document.Close();
                word.Quit();
            }
            return words;
        }

        /// <summary>
        /// Each pair carries the value in ControlID and the placeholder in WordToMatch.
        /// </summary>
        public void ReplaceWords(string TemplatePath, List<ControlWordPair> Pairs, string OutputPath)
        {
            Word.Application word = new Word.Application();
            Word.Document document = word.Documents.Open(TemplatePath);
            try
            {
                foreach (ControlWordPair pair in Pairs)
                    document.Content.Find.Execute(FindText: pair.WordToMatch, ReplaceWith: pair.ControlID, Replace: Word.WdReplace.wdReplaceAll);
                document.SaveAs(OutputPath);
            }
            finally
            {
                document.Close();
                word.Quit();
            }
        }
    }
}
