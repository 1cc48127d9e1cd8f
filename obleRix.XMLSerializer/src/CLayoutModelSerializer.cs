/*
 * Writes a whole portal layout to XML and reads it back, handing each frame to a new
 * CFrameSerializer. The elements follow the order Name, Size, Frames, BackgroundColor,
 * BackgroundImagePath, BackImageLayout. Deserialize depends on that order because it only moves
 * forward with ReadToFollowing. The frame list is read through a subtree reader so that the
 * frames' own color and image elements are not taken for the layout's.
 */
using System;
using PortalBuilder.Model;
using System.Xml;
using PortalBuilder.Base.Factory;


namespace PortalBuilder.XMLSerializer
{
    public class CLayoutModelSerializer : CModelSerializer
    {
        public CLayoutModelSerializer()
        {}

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
		    IPortalLayout _layout = model as IPortalLayout;
            WriteStartBase(writer, model);
            WriteFullElement(writer, "Name", _layout.Name);
            writer.WriteStartElement("Size");
            WriteFullElement(writer, "Width", _layout.LayoutSize.Width);
            WriteFullElement(writer, "Height", _layout.LayoutSize.Height);
            writer.WriteEndElement();
            writer.WriteStartElement("Frames");
	        CFrameSerializer s;
            // The finally block closes Frames on the writer even if a frame fails to serialize;
            // the exception still propagates.
            try
            {
                foreach (IPortalLayoutFrame item in _layout.FrameCollection)
                {
                    s = new CFrameSerializer();
                    s.Serialize(  writer, item);
                }
            }
            finally
            {
                writer.WriteEndElement();
            }
            writer.WriteStartElement("BackgroundColor");
            // Same rule as for frames: unnamed colors are stored as their ARGB integer, others by
            // name.
            if (_layout.BackgroundColor.IsNamedColor == false && _layout.BackgroundColor.IsKnownColor == false && _layout.BackgroundColor.IsSystemColor == false)
                writer.WriteString(_layout.BackgroundColor.ToArgb().ToString());
            else
                writer.WriteString(_layout.BackgroundColor.Name);

            writer.WriteEndElement();
            WriteFullElement(writer, "BackgroundImagePath", _layout.BackgroundImagePath);
		    WriteFullElement(writer, "BackImageLayout", _layout.BackImageLayout.ToString());
		    WriteEndBase(writer);
        }

        /// <summary>
        /// Fills the layout after ReadStartBase. Fields that are missing or empty keep their
        /// current values.
        /// </summary>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IPortalLayout _layout = model as IPortalLayout;
            ReadStartBase(reader, model);
            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    _layout.Name = reader.ReadElementContentAsString();
            }
            if (reader.ReadToFollowing("Size"))
            {
                if (!reader.IsEmptyElement)
                {
                    int width = 0;
                    int height = 0;
                    XmlReader sub = reader.ReadSubtree();
                    // Read runs on every pass, and Width and Height use two separate ifs. After
                    // ReadElementContentAsInt moves past Width, a Height that follows directly is
                    // handled in the same pass instead of being skipped. LayoutSize is reassigned
                    // on each node, so Width 800 and Height 600 end as 800 by 600.
                    while (sub.Read())
                    {

                        if (sub.Name == "Width")
                        {
                            if (!sub.IsEmptyElement)
                                width = sub.ReadElementContentAsInt();
                        }
                        if (sub.Name == "Height")
                        {
                            if (!sub.IsEmptyElement)
                                height = sub.ReadElementContentAsInt();
                        }
                        _layout.LayoutSize = new System.Drawing.Size(width, height);
                    }
                    sub.Close();
                    sub = null;
                }
            }
            if (reader.ReadToFollowing("Frames"))
            {
                // Closing this subtree reader in the finally block leaves the outer reader at the
                // end of Frames. The BackgroundColor search below then finds the layout's element
                // and not one inside a frame.
                XmlReader sub = reader.ReadSubtree();
                try
                {
                    do
                    {
                        IPortalLayoutFrame frame = null;
                         if (sub.NodeType == XmlNodeType.Element)
                        {
                            // The element name picks the frame class. Any other element hits
                            // continue, which in a do-while goes straight to sub.Read.
                            if (sub.Name == typeof(PortalLayoutFrameApplication).Name)
                            {
                                frame = new PortalLayoutFrameApplication();
                            }
                            else if (sub.Name == typeof(PortalLayoutFrameHtmlPage).Name)
                            {
                                frame = new PortalLayoutFrameHtmlPage();
                            }
                            else if (sub.Name == typeof(PortalLayoutFrameInformation).Name)
                            {
                                frame = new PortalLayoutFrameInformation();
                            }
                            else if (sub.Name == typeof(PortalLayoutFrameLanguage).Name)
                            {
                                frame = new PortalLayoutFrameLanguage();
                            }
                            else if (sub.Name == typeof(PortalLayoutFrameMenu).Name)
                            {
                                frame = new PortalLayoutFrameMenu();
                            }
                            else
                                continue ;
                            if (frame != null)
                            {
                                // The frame reads through the subtree reader, so its forward
                                // searches stop at the end of Frames.
                                CFrameSerializer s = new CFrameSerializer();
                                s.Deserialize(sub, frame);		        
                                _layout.FrameCollection.Add(frame);
                            }
                        }
                    } while (sub.Read());
                }
                catch 
                {
                    // Rethrows the exception unchanged; the finally block still closes the subtree
                    // reader.
                    throw;
                }
                finally
                {
                    if (sub != null)
                        sub.Close();
                    sub = null;
                }
            }
            if (reader.ReadToFollowing("BackgroundColor"))
            {
                // Unlike the frame reader, an empty BackgroundColor is skipped here and the
                // current color is kept.
                if (!reader.IsEmptyElement)
                {
                    String tmp = reader.ReadElementContentAsString();
                    if (IsKnownColor(tmp))
                        _layout.BackgroundColor = System.Drawing.Color.FromName(tmp);
                    else
                        _layout.BackgroundColor = System.Drawing.Color.FromArgb(int.Parse(tmp));
                }
            }
            if (reader.ReadToFollowing("BackgroundImagePath"))
            {
                if (!reader.IsEmptyElement)
                    _layout.BackgroundImagePath = reader.ReadElementContentAsString();
            }
            if (reader.ReadToFollowing("BackImageLayout"))
            {
                if (!reader.IsEmptyElement)
                    _layout.BackImageLayout = (BackgroundImageLayoutEnum)Enum.Parse(typeof(BackgroundImageLayoutEnum), reader.ReadElementContentAsString());
            }
        }
    }
}
