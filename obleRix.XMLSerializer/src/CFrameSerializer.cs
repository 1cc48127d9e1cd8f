/*
 * Writes one layout frame to XML and reads it back into a frame object the caller supplies.
 * Serialize writes the shared fields: name, background color, image path, size, position and image
 * layout. It then adds extra elements chosen by comparing the frame's Type string with class
 * names. Deserialize looks for the same elements moving forward in the same order, so the two
 * methods must be changed together. Information frames carry a SubFrames list with a font and
 * color for each entry. Menu frames pass their four item styles to serializers that the factory
 * picks by each style's Type.
 */
using System;
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;
using System.Xml;
using System.Globalization;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Has no fields, so each call works only on the writer or reader and the model it is given.
    /// </summary>
    class CFrameSerializer : CModelSerializer
    {
        public CFrameSerializer()
        {}

        /// <summary>
        /// Writes the frame between WriteStartBase and WriteEndBase. All type-specific elements go
        /// inside that pair, after BackImageLayout, which is where Deserialize looks for them.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            IPortalLayoutFrame _frame = model as IPortalLayoutFrame;
            WriteStartBase(writer, model);
            WriteFullElement(writer, "Name", _frame.Name);
            writer.WriteStartElement("BackgroundColor");
            // Colors that are not named, known or system colors have no usable name, so they are
            // stored as the signed integer from ToArgb. For example, a color built from ARGB
            // 255,0,128,0 is written as -16744448, while Color.Red is written as Red.
            if (_frame.BackgroundColor.IsNamedColor == false && _frame.BackgroundColor.IsKnownColor == false && _frame.BackgroundColor.IsSystemColor == false)
                writer.WriteString(_frame.BackgroundColor.ToArgb().ToString());
            else
                writer.WriteString(_frame.BackgroundColor.Name);
            writer.WriteEndElement();
            WriteFullElement(writer, "BackgroundImagePath", _frame.BackgroundImagePath);
            // Width and Height are written as child elements; Deserialize matches these exact
            // names inside Size.
            writer.WriteStartElement("Size");
            WriteFullElement(writer, "Width", _frame.FrameSize.Width);
            WriteFullElement(writer, "Height", _frame.FrameSize.Height);
            writer.WriteEndElement();
            writer.WriteStartElement("Position");
            WriteFullElement(writer, "X", _frame.FramePosition.X);
            WriteFullElement(writer, "Y", _frame.FramePosition.Y);
            writer.WriteEndElement();
            WriteFullElement(writer, "BackImageLayout", _frame.BackImageLayout.ToString());

            // The branches compare the Type string with class names. The Application and Language
            // branches add nothing, and a Type not listed here also gets only the shared elements.
            if (_frame.Type == typeof(PortalLayoutFrameApplication).Name)
            {}
            else if (_frame.Type == typeof(PortalLayoutFrameHtmlPage).Name)
            {
                WriteFullElement(writer, "URL", (_frame as PortalLayoutFrameHtmlPage).URL);
                WriteFullElement(writer, "HTMLPageFileName", (_frame as PortalLayoutFrameHtmlPage).HTMLPageFileName);
            }
            else if (_frame.Type == typeof(PortalLayoutFrameInformation).Name)
            {
                // Each sub frame is written as its own base-bracketed element inside SubFrames, in
                // list order, and Deserialize appends the entries back in document order.
                IPortalLayoutFrameInformation info = _frame as IPortalLayoutFrameInformation;
                writer.WriteStartElement("SubFrames");
                foreach (IPortalLayoutSubFrameInfo sub in info.SubFrames)
                {
                    WriteStartBase(writer, sub);
                    WriteFullElement(writer, "InfoType", sub.InfoType.ToString());
                    writer.WriteStartElement("Size");
                    WriteFullElement(writer, "Width", sub.FrameSize.Width);
                    WriteFullElement(writer, "Height", sub.FrameSize.Height);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Position");
                    WriteFullElement(writer, "X", sub.FramePosition.X);
                    WriteFullElement(writer, "Y", sub.FramePosition.Y);
                    writer.WriteEndElement();
                    // The font is spelled out as four children so the reader can rebuild it with
                    // the Font constructor. Style uses the enum's ToString, which joins combined
                    // flags with commas, e.g. "Bold, Italic", a form Enum.Parse accepts.
                    writer.WriteStartElement("Font");
                    writer.WriteStartElement("Name");
                    writer.WriteString(sub.InfoFont.Name);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Size");
                    // float.ToString uses the current culture, so the size may come out with a
                    // comma as the decimal separator.
                    writer.WriteString(sub.InfoFont.Size.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Style");
                    writer.WriteString(sub.InfoFont.Style.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Unit");
                    writer.WriteString(sub.InfoFont.Unit.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // Unlike BackgroundColor, ForeColor is always stored as its ARGB integer. A
                    // named color such as Red is written as -65536 and comes back as an unnamed
                    // color with the same value.
                    WriteFullElement(writer, "ForeColor", sub.ForeColor.ToArgb());
                    WriteEndBase(writer);
                    
                }
                writer.WriteEndElement();
            }
            else if (_frame.Type == typeof(PortalLayoutFrameLanguage).Name)
            {}
            else if (_frame.Type == typeof(PortalLayoutFrameMenu).Name)
            {
                WriteFullElement(writer, "Orientation", (_frame as PortalLayoutFrameMenu).Orientation.ToString());
                IPortalLayoutFrameMenu menu = _frame as IPortalLayoutFrameMenu;
                // The four styles go into one MenuStyle element in a fixed order: item, item
                // hover, sub item, sub item hover. Deserialize reads them back in that same order,
                // asking the factory for a serializer by each style's Type string.
                writer.WriteStartElement("MenuStyle");
                CModelSerializer s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.MenuItemStyle.Type);
                s.Serialize(writer, menu.MenuItemStyle);
                s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.MenuItemHoverStyle.Type);
                s.Serialize(writer, menu.MenuItemHoverStyle);
                s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.SubMenuItemStyle.Type);
                s.Serialize(writer, menu.SubMenuItemStyle);
                s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.SubMenuItemHoverStyle.Type);
                s.Serialize(writer, menu.SubMenuItemHoverStyle);
                writer.WriteEndElement();
            }
            WriteEndBase(writer);
        }

        /// <summary>
        /// Fills the given frame from the reader. Each field is found with ReadToFollowing, which
        /// only moves forward, so elements must appear in the order Serialize writes them. If an
        /// element is missing, the search runs on to a later element of that name, or returns false
        /// and leaves the property unchanged.
        /// </summary>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IPortalLayoutFrame _frame = model as IPortalLayoutFrame;
            ReadStartBase(reader, model);
            // An empty element is skipped, so the property keeps the value it already had.
            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    _frame.Name = reader.ReadElementContentAsString();
            }
            // The text is taken as a color name when IsKnownColor accepts it. Otherwise it is
            // parsed as the ARGB integer written for unnamed colors, so both "Red" and "-16744448"
            // read back.
            if (reader.ReadToFollowing("BackgroundColor"))
            {
                String tmp = reader.ReadElementContentAsString();
                if (IsKnownColor(tmp))
                    _frame.BackgroundColor = System.Drawing.Color.FromName(tmp);
                else
                    _frame.BackgroundColor = System.Drawing.Color.FromArgb(int.Parse(tmp));
            }
            if (reader.ReadToFollowing("BackgroundImagePath"))
            {
                if (!reader.IsEmptyElement)
                    _frame.BackgroundImagePath = reader.ReadElementContentAsString();
            }
            // This finds the frame's own Size, which comes before any Size nested in sub frames or
            // fonts. A missing Width or Height leaves 0.
            if (reader.ReadToFollowing("Size"))
            {
                if (!reader.IsEmptyElement)
                {
                    int width = 0;
                    int height = 0;
                    // ReadSubtree starts before the Size element, so the first pass matches
                    // nothing and Read moves onto it. Closing the subtree reader afterwards leaves
                    // the outer reader on the end of Size, ready for the next ReadToFollowing.
                    XmlReader sub = reader.ReadSubtree();
                    do
                    {

                        if (sub.Name == "Width")
                        {
                            if (!sub.IsEmptyElement)
                                width = sub.ReadElementContentAsInt();
                        }
                        else if (sub.Name == "Height")
                        {
                            if (!sub.IsEmptyElement)
                                height = sub.ReadElementContentAsInt();
                        }
                    } while ((sub.NodeType == XmlNodeType.Element && (sub.Name == "Width" || sub.Name == "Height") && !sub.IsEmptyElement) || sub.Read());
                    _frame.FrameSize = new System.Drawing.Size(width, height);
                    sub.Close();
                    sub = null;
                }
            }
            if (reader.ReadToFollowing("Position"))
            {
                if (!reader.IsEmptyElement)
                {
                    int x = 0;
                    int y = 0;
                    XmlReader sub = reader.ReadSubtree();
                    // Same loop shape as Size, for X and Y, which default to 0 when absent.
                    do
                    {

                        if (sub.Name == "X")
                        {
                            x  = sub.ReadElementContentAsInt();
                        }
                        else if (sub.Name == "Y")
                        {
                            y = sub.ReadElementContentAsInt();
                        }
                    } while ((sub.NodeType == XmlNodeType.Element && (sub.Name == "X" || sub.Name == "Y")) || sub.Read());
                    _frame.FramePosition = new System.Drawing.Point(x,y);
                    sub.Close();
                    sub = null;
                }
            }
            if (reader.ReadToFollowing("BackImageLayout"))
            {
                if (!reader.IsEmptyElement)
                    _frame.BackImageLayout = (BackgroundImageLayoutEnum)Enum.Parse(typeof(BackgroundImageLayoutEnum), reader.ReadElementContentAsString());
            }
            
            // Reads the extra elements in the branch that matches the Type string, mirroring
            // Serialize.
            if (_frame.Type == typeof(PortalLayoutFrameApplication).Name)
            {}
            else if (_frame.Type == typeof(PortalLayoutFrameHtmlPage).Name)
            {
                if (reader.ReadToFollowing("URL"))
                {
                    if (!reader.IsEmptyElement)
                        (_frame as PortalLayoutFrameHtmlPage).URL = reader.ReadElementContentAsString();
                }
                if (reader.ReadToFollowing("HTMLPageFileName"))
                {
                    if (!reader.IsEmptyElement)
                        (_frame as PortalLayoutFrameHtmlPage).HTMLPageFileName = reader.ReadElementContentAsString();
                }
            }
            else if (_frame.Type == typeof(PortalLayoutFrameInformation).Name)
            {
               IPortalLayoutFrameInformation info = _frame as IPortalLayoutFrameInformation;
               if (reader.ReadToFollowing("SubFrames"))
               {
                  // Entries are found by element name through this subtree reader, while their
                  // fields are read with the outer reader.
                  XmlReader sub = reader.ReadSubtree();
                  try
                  {
                      do
                      {
                          if (sub.NodeType == XmlNodeType.Element)
                          {
                              // Only elements named after PortalLayoutSubFrameInfo start a new
                              // entry; other element nodes inside SubFrames are passed over.
                              if (sub.Name == typeof(PortalLayoutSubFrameInfo).Name)
                              {
                                  PortalLayoutSubFrameInfo s = new PortalLayoutSubFrameInfo();
                                  ReadStartBase(reader, s);
                                  if (reader.ReadToFollowing("InfoType"))
                                  {
                                      if (!reader.IsEmptyElement)
                                          s.InfoType = (SubFrameInfoType)Enum.Parse(typeof(SubFrameInfoType), reader.ReadElementContentAsString());
                                  }
                                  // The entry's Size has to be found before Font, since Font also
                                  // contains a Size child that a later search would reach first.
                                  if (reader.ReadToFollowing("Size"))
                                  {
                                      if (!reader.IsEmptyElement)
                                      {
                                          int width = 0;
                                          int height = 0;
                                          XmlReader sub2 = reader.ReadSubtree();
                                          do
                                          {

                                              if (sub2.Name == "Width")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                      width = sub2.ReadElementContentAsInt();
                                              }
                                              else if (sub2.Name == "Height")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                      height = sub2.ReadElementContentAsInt();
                                              }
                                          } while ((sub2.NodeType == XmlNodeType.Element && (sub2.Name == "Width" || sub2.Name == "Height") && !sub2.IsEmptyElement) || sub2.Read());
                                          s.FrameSize = new System.Drawing.Size(width, height);
                                          sub2.Close();
                                          sub2 = null;
                                      }
                                  }
                                  if (reader.ReadToFollowing("Position"))
                                  {
                                      if (!reader.IsEmptyElement)
                                      {
                                          int x = 0;
                                          int y = 0;
                                          XmlReader sub2 = reader.ReadSubtree();
                                          do
                                          {

                                              if (sub2.Name == "X")
                                              {
                                                  x = sub2.ReadElementContentAsInt();
                                              }
                                              else if (sub2.Name == "Y")
                                              {
                                                  y = sub2.ReadElementContentAsInt();
                                              }
                                          } while ((sub2.NodeType == XmlNodeType.Element && (sub2.Name == "X" || sub2.Name == "Y")) || sub2.Read());
                                          s.FramePosition = new System.Drawing.Point(x, y);
                                          sub2.Close();
                                          sub2 = null;
                                      }
                                  }
                                  // These defaults are used for any font child that is missing or
                                  // empty. For example, a Font element holding only Name Verdana
                                  // gives Verdana, 8 points, Regular.
                                  if (reader.ReadToFollowing("Font"))
                                  {
                                      String fontName = "Arial";
                                      float fontSize = (float)8.0;
                                      System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
                                      System.Drawing.GraphicsUnit fontUnit = System.Drawing.GraphicsUnit.Point;
                                      // Font's children are matched by name inside this subtree,
                                      // so its Name and Size are not confused with elements of the
                                      // same names elsewhere.
                                      XmlReader sub2 = reader.ReadSubtree();
                                      do
                                      {
                                          if (sub2.NodeType == XmlNodeType.Element)
                                          {
                                              if (sub2.Name == "Name")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                      fontName = sub2.ReadElementContentAsString();
                                              }
                                              else if (sub2.Name == "Size")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                  {
                                                      String tmpDouble = sub2.ReadElementContentAsString();
                                                      // A comma is turned into a dot before parsing with
                                                      // the invariant culture, so "8,25" and "8.25"
                                                      // both give 8.25.
                                                      tmpDouble = tmpDouble.Replace(',', '.');
                                                      fontSize = float.Parse(tmpDouble, CultureInfo.InvariantCulture); 
                                                  }
                                              }
                                              else if (sub2.Name == "Style")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                      fontStyle = (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), sub2.ReadElementContentAsString());
                                              }
                                              else if (sub2.Name == "Unit")
                                              {
                                                  if (!sub2.IsEmptyElement)
                                                      fontUnit = (System.Drawing.GraphicsUnit)Enum.Parse(typeof(System.Drawing.GraphicsUnit), sub2.ReadElementContentAsString());
                                              }
                                          }
                                      } while ((sub2.NodeType == XmlNodeType.Element && (sub2.Name == "Name" || sub2.Name == "Size" || sub2.Name == "Style" || sub2.Name == "Unit") && !sub2.IsEmptyElement) || sub2.Read());
                                      sub2.Close();
                                      sub2 = null;
                                      // The Font is created only after the whole subtree is read,
                                      // so the values found and the defaults are combined in one
                                      // step.
                                      s.InfoFont = new System.Drawing.Font(fontName, fontSize, fontStyle, fontUnit);
                                  }
                                  // Read back only as an integer, matching the ARGB value
                                  // Serialize always writes for ForeColor.
                                  if (reader.ReadToFollowing("ForeColor"))
                                  {
                                      if (!reader.IsEmptyElement)
                                          s.ForeColor = System.Drawing.Color.FromArgb(reader.ReadElementContentAsInt());
                                  }
                                  // The entry is added only after all its fields are set, so
                                  // SubFrames ends up in document order.
                                  info.SubFrames.Add(s);
                              }
                          }
                      } while (sub.Read());
                  }
                  finally
                  {
                      // Closes the subtree reader even when reading an entry throws.
                      if (sub != null)
                        sub.Close();
                      sub = null;
                  }
                }
            }
            else if (_frame.Type == typeof(PortalLayoutFrameLanguage).Name)
            {
                // Language frames have no extra elements, so nothing more is read.
                return;
            }
            else if (_frame.Type == typeof(PortalLayoutFrameMenu).Name)
            {
               if (reader.ReadToFollowing("Orientation"))
               {
                  if (!reader.IsEmptyElement)
                      (_frame as PortalLayoutFrameMenu).Orientation = (MenuOrientationEnum)Enum.Parse(typeof(MenuOrientationEnum), reader.ReadElementContentAsString());
               }
               // An empty MenuStyle leaves the frame's four styles as they are. Otherwise each
               // style object the frame already holds gets its serializer by its Type and reads in
               // the fixed order Serialize used.
               if (reader.ReadToFollowing("MenuStyle"))
               {
                   if (!reader.IsEmptyElement)
                   {
                       IPortalLayoutFrameMenu menu = _frame as IPortalLayoutFrameMenu;
                       CModelSerializer s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.MenuItemStyle.Type);
                       s.Deserialize(reader, menu.MenuItemStyle);
                       s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.MenuItemHoverStyle.Type);
                       s.Deserialize(reader, menu.MenuItemHoverStyle);
                       s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.SubMenuItemStyle.Type);
                       s.Deserialize(reader, menu.SubMenuItemStyle);
                       s = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(menu.SubMenuItemHoverStyle.Type);
                       s.Deserialize(reader, menu.SubMenuItemHoverStyle);
                   }
               }
            } 
        }
    }
}
