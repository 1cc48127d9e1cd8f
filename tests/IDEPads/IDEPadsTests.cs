/*
 * Checks two pads created by Program.Start. The output pad's text box must receive a line written
 * through oXIDEOutput. The help pad's tree must list the folders and topics of the shipped
 * HelpConv.xml in order. Each test fetches its pad by name through Pad.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using Xunit;

namespace PortalBuilder.Tests.IDEPads
{
    public class IDEPadsTests
    {
        /// <summary>
        /// The pad the program's start made, initialised as the docking layout does when it shows it.
        /// </summary>
        static IPadContent Pad(string padName)
        {
            IPadContent pad = Program.Start().Pads[padName];
            // Initialize runs only when the pad is not yet initialised, because Program.Start
            // hands back pads that earlier tests may already have set up.
            if (!pad.IsInitialize)
                pad.Initialize();
            return pad;
        }

        [Fact]
        public void OutputPadShowsWhatIsWrittenThroughOXIDEOutput()
        {
            IPadContent pad = Pad("OutputPad");
            Control text = pad.Control.Controls.OfType<RichTextBox>().Single();
            // The pad appends on the thread that made its window, as on the IDE's UI thread.
            IntPtr handle = text.Handle;

            oXIDEOutput.WriteLine("Portal saved");
            // Polls for up to ten seconds, pumping messages so that the append queued to the
            // window's thread can run; on a timeout the assertion below fails on the text it
            // finds.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!text.Text.Contains("Portal saved") && DateTime.Now < end)
                Application.DoEvents();

            // The leading newline checks that the message was written as its own line, after
            // earlier output.
            Assert.EndsWith("\nPortal saved", text.Text);
        }

        [Fact]
        public void HelpPadListsTheTopicsOfHelpConv()
        {
            IPadContent pad = Pad("HelpPad");
            TreeView tree = pad.Control.Controls.OfType<TreeView>().Single();

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "HelpConv.xml"));
            // Both XPath queries return name attributes in document order, so the comparisons
            // below also check order: folders at the tree's top level, and topics flattened folder
            // by folder.
            string[] folders = doc.SelectNodes("/*/HelpFolder/@name").Cast<XmlNode>().Select(n => n.Value).ToArray();
            string[] topics = doc.SelectNodes("/*/HelpFolder/HelpTopic/@name").Cast<XmlNode>().Select(n => n.Value).ToArray();

            Assert.NotEmpty(topics);
            Assert.Equal(folders, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(topics, tree.Nodes.Cast<TreeNode>().SelectMany(f => f.Nodes.Cast<TreeNode>()).Select(n => n.Text));
        }
    }
}
