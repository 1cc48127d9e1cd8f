/*
 * Writes a portal control model as a fixed sequence of nested XML elements and reads it back into
 * a model. Serialize emits the control's layout, text, style, font and border fields.
 * DoDeserialize, reached through Deserialize, finds each field with ReadToFollowing, so it must
 * visit the elements in the order Serialize writes them, and a missing element is simply skipped.
 * DoDeserialize also expects ModelName and UMID first; WriteStartBase writes those inside an
 * element named after the model type. The protected helpers write and read data-binding fields,
 * list items and table item styles. Colours go through SerializeColor and DeserializeColor, which
 * use a static list of KnownColor names to tell names from ARGB integers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Globalization;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Holds no instance state; the only shared data is the static known-colour name list. Its
    /// virtual members let a derived serializer change how a model is written, read or created.
    /// </summary>
    public class CModelSerializer
    {

        public CModelSerializer()
        {
            
        }

        /// <summary>
        /// Passes the standalone flag to the writer's XML declaration, so call it once, before any
        /// model element is written.
        /// </summary>
        public void WriteStartDocument(CPortalXMLWriter writer, bool StandAlone)
        {
            writer.WriteStartDocument(StandAlone);
        }

        /// <summary>
        /// Closes any elements still open and ends the document; call it after the last model has
        /// been written.
        /// </summary>
        public void WriteEndDocument(CPortalXMLWriter writer)
        {
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Writes the control's fields as child elements of whatever element is open, without a
        /// wrapper, so a caller can frame them with WriteStartBase and WriteEndBase. Each Unit
        /// becomes a Type element holding the enum name and a Value element holding the number.
        /// </summary>
        public virtual void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // Throws InvalidCastException when the model is not a CPortalControl.
            CPortalControl control = (CPortalControl)model;
            //Width
            writer.WriteStartElement("Width");
            writer.WriteStartElement("Type");
            // The UnitType name, such as "Pixel" or "Percentage", is what Enum.Parse reads back in
            // DoDeserialize.
            writer.WriteString(control.Width.Type.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Value");
            // WriteValue formats the double in XML Schema form, with '.' as the decimal point
            // whatever the thread culture is.
            writer.WriteValue(control.Width.Value);
            writer.WriteEndElement();
            writer.WriteEndElement();
            //Height
            writer.WriteStartElement("Height");
            writer.WriteStartElement("Type");
            writer.WriteString(control.Height.Type.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Value");
            writer.WriteValue(control.Height.Value);
            writer.WriteEndElement();
            writer.WriteEndElement();
            //X
            writer.WriteStartElement("X");
            writer.WriteString(control.X.ToString());
            writer.WriteEndElement();
            //Y
            writer.WriteStartElement("Y");
            writer.WriteString(control.Y.ToString());
            writer.WriteEndElement();
            //Text
            writer.WriteStartElement("Text");
            writer.WriteString(control.Text);
            writer.WriteEndElement();
            //Visible
            writer.WriteStartElement("Visible");
            // WriteValue writes a bool as "true" or "false", which bool.Parse accepts on the way
            // back in.
            writer.WriteValue(control.Visible);
            writer.WriteEndElement();
            //Enabled
            writer.WriteStartElement("Enabled");
            writer.WriteValue(control.Enabled);
            writer.WriteEndElement();
            //ControlStyle
            writer.WriteStartElement("ControlStyles");
            // A null ControlStyle still leaves an empty ControlStyles element, so the reader keeps
            // its place in the element sequence.
            if (control.ControlStyle != null)
            {
                IEnumerator KeyContainer = control.ControlStyle.Keys.GetEnumerator();
                string SingleKey;
                while (KeyContainer.MoveNext())
                {
                    // The cast requires every key to be a string, or it throws
                    // InvalidCastException.
                    SingleKey = (string)KeyContainer.Current;
                    writer.WriteStartElement("ControlStyle");
                    writer.WriteStartElement("Key");
                    writer.WriteString(SingleKey);
                    writer.WriteEndElement();
                    writer.WriteStartElement("Value");
                    writer.WriteString(control.ControlStyle[SingleKey]);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            //BackColor
            writer.WriteStartElement("BackColor");
            // Named, known or system colours are stored by name, an empty colour as an empty
            // element, and the rest as a signed ARGB integer. The reader tells them apart by
            // checking the text against KnownColor names.
            writer.WriteString(SerializeColor(control.BackColor));
            writer.WriteEndElement();
            //ForeColor
            writer.WriteStartElement("ForeColor");
            // ForeColor and BorderColor are stored as ARGB, even for named colours, so the
            // name is lost on a round trip. An empty colour is left as an empty element.
            if (!control.ForeColor.IsEmpty)
                writer.WriteString(control.ForeColor.ToArgb().ToString());
            writer.WriteEndElement();
            //TextFont
            writer.WriteStartElement("TextFont");
            writer.WriteStartElement("Name");
            writer.WriteString(control.TextFont.Name);
            writer.WriteEndElement();
            writer.WriteStartElement("Size");
            // float.ToString uses the current culture, so 8.25 may be written as "8,25"; the
            // reader turns a comma into '.' before parsing with the invariant culture.
            writer.WriteString(control.TextFont.Size.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Style");
            // A combined FontStyle is written as a list of flag names, such as "Bold, Italic",
            // which Enum.Parse accepts when reading.
            writer.WriteString(control.TextFont.Style.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Unit");
            writer.WriteString(control.TextFont.Unit.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            //BorderStyle
            writer.WriteStartElement("BorderStyle");
            writer.WriteString(control.BorderStyle.ToString());
            writer.WriteEndElement();
            //BorderWidth
            writer.WriteStartElement("BorderWidth");
            writer.WriteStartElement("Type");
            writer.WriteString(control.BorderWidth.Type.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Value");
            writer.WriteValue(control.BorderWidth.Value);
            writer.WriteEndElement();
            writer.WriteEndElement();
            //BorderColor
            writer.WriteStartElement("BorderColor");
            if (!control.BorderColor.IsEmpty)
                writer.WriteString(control.BorderColor.ToArgb().ToString());
            writer.WriteEndElement();
            //STR_ID
            writer.WriteStartElement("STR_ID");
            writer.WriteString(control.STR_ID);
            writer.WriteEndElement();
                       
        }

        /// <summary>
        /// Being virtual, it lets a derived serializer read extra fields. The base version reads
        /// only the shared control fields.
        /// </summary>
        public virtual void Deserialize(XmlReader reader, IBaseModel model)
        {            
            DoDeserialize(reader, model);
        }

        /// <summary>
        /// Being virtual, it lets a derived serializer supply its own model type; this base version
        /// returns a plain CBaseModel.
        /// </summary>
        public virtual IBaseModel CreateInstance()
        {
            return new CBaseModel();
        }

        #region Protected Region

        //Framework Mode
        protected void WriteStartBase(CPortalXMLWriter writer, IBaseModel model)
        {
            // Opens an element named by model.Type and leaves it open, so the model's own fields
            // nest inside it. Each call needs exactly one matching WriteEndBase after the body.
            writer.WriteStartElement(model.Type);
            writer.WriteStartElement("ModelName");
            writer.WriteString(model.ModelName);
            writer.WriteEndElement();
            writer.WriteStartElement("UMID");
            writer.WriteString(model.UMID);
            writer.WriteEndElement();
        }

        protected void WriteEndBase(CPortalXMLWriter writer)
        {
            writer.WriteEndElement();
        }

        /// <summary>
        /// ReadToDescendant only searches inside the current element, so the reader must be
        /// positioned on the model's element. UMID is then found anywhere after ModelName.
        /// </summary>
        protected void ReadStartBase(XmlReader reader, IBaseModel model)
        {

            if (reader.ReadToDescendant("ModelName"))
            {
                // Reading the element content also moves the reader past ModelName's end tag, so
                // the UMID search starts after it.
                model.ModelName = reader.ReadElementContentAsString();
            }
            if (reader.ReadToFollowing("UMID"))
            {
                model.UMID = reader.ReadElementContentAsString();
            }

        }

        //General Use
        protected void DoDeserialize(XmlReader reader, IBaseModel model)
        {         
            // Throws InvalidCastException for a model that is not a CPortalControl. Each section
            // below leaves the current value in place when its element is missing or empty.
            CPortalControl control = (CPortalControl)model;
            if (reader.ReadToDescendant("ModelName"))
            {
                ((CBaseModel)control).ModelName = reader.ReadElementContentAsString();
            }
            if (reader.ReadToFollowing("UMID"))
            {
                ((CBaseModel)control).UMID = reader.ReadElementContentAsString();
            }
            //Width
            if (reader.ReadToFollowing("Width"))
            {
                // These defaults apply when Type or Value is missing or empty. With no usable
                // Value the width stays 0 and ends up as Unit.Empty.
                UnitType SingleUnitType = UnitType.Pixel;
                double dWidthValue = 0;
                
                // The subtree reader is limited to the Width element, so its Type and Value cannot
                // be confused with the later Height, BorderWidth or TextFont children. Closing it
                // at the end leaves the outer reader at Width's end tag, so the Height search
                // starts after it.
                XmlReader readerSubTree = reader.ReadSubtree();
                while (readerSubTree.Read())
                {
                    if (readerSubTree.Name == "Type")
                    {                        
                        if (!readerSubTree.IsEmptyElement)                            
                            SingleUnitType = (UnitType)Enum.Parse(typeof(UnitType), readerSubTree.ReadString());
                    }
                    else if (readerSubTree.Name == "Value")
                    {

                        if (!readerSubTree.IsEmptyElement)
                        {
                            string strValue = readerSubTree.ReadString();
                            // A comma is taken as the decimal point and the value is parsed with the
                            // invariant culture, so "12,5" and "12.5" both give 12.5.
                            strValue = strValue.Replace(',', '.');
                            dWidthValue = double.Parse(strValue, CultureInfo.InvariantCulture.NumberFormat);
                        }
                    }                  
                }
                readerSubTree.Close();
                
                control.Width = new Unit(dWidthValue, SingleUnitType);
                // A zero width of any unit type becomes Unit.Empty. For example, Type Percentage
                // with Value 0 gives Unit.Empty, not 0%.
                if (dWidthValue == 0)
                    control.Width = Unit.Empty;
            }
            //Height
            if (reader.ReadToFollowing("Height"))
            {
                // Same scheme as Width: Pixel by default, and a Height of 0 turns into Unit.Empty.
                UnitType SingleUnitType = UnitType.Pixel;
                double dHeightValue = 0;

                XmlReader readerSubTree = reader.ReadSubtree();
                while (readerSubTree.Read())
                {
                    if (readerSubTree.Name == "Type")
                    {                        
                        if (!readerSubTree.IsEmptyElement)                            
                            SingleUnitType = (UnitType)Enum.Parse(typeof(UnitType), readerSubTree.ReadString());
                    }
                    else if (readerSubTree.Name == "Value")
                    {
                        if (!readerSubTree.IsEmptyElement)
                        {
                            string strValue = readerSubTree.ReadString();
                            strValue = strValue.Replace(',', '.');
                            dHeightValue = double.Parse(strValue, CultureInfo.InvariantCulture.NumberFormat);
                        }                            
                    }
                }
                readerSubTree.Close();
                
                control.Height = new Unit(dHeightValue, SingleUnitType);
                if (dHeightValue == 0)
                    control.Height = Unit.Empty;
            }
            //X
            if (reader.ReadToFollowing("X"))
            {
                // X and Y must hold integer text; ReadElementContentAsInt throws otherwise.
                if (!reader.IsEmptyElement)
                {
                    control.X = reader.ReadElementContentAsInt();
                }
            }
            //Y
            if (reader.ReadToFollowing("Y"))
            {
                if (!reader.IsEmptyElement)
                {
                    control.Y = reader.ReadElementContentAsInt();
                }
            }
            //Text
            if (reader.ReadToFollowing("Text"))
            {
                if (!reader.IsEmptyElement)
                {
                    control.Text = reader.ReadElementContentAsString();
                }
            }
            //Visible
            if (reader.ReadToFollowing("Visible"))
            {
                if (!reader.IsEmptyElement)
                {
                    // bool.Parse accepts only "true" or "false" in any letter case, after
                    // trimming, and throws FormatException for anything else, including "1".
                    control.Visible = bool.Parse(reader.ReadElementContentAsString().ToLower());
                }
            }
            //Enabled
            if (reader.ReadToFollowing("Enabled"))
            {
                if (!reader.IsEmptyElement)
                {
                    control.Enabled = bool.Parse(reader.ReadElementContentAsString().ToLower());
                }
            }
            //ControlStyles
            if (reader.ReadToFollowing("ControlStyles"))
            {

                // Walks only the ControlStyles element and treats each ControlStyle start tag as
                // one pair, so an empty ControlStyles adds nothing.
                XmlReader readerControlStyleList = reader.ReadSubtree();
                while (readerControlStyleList.Read())
                {                    
                    if (readerControlStyleList.NodeType == XmlNodeType.Element)
                    {                        
                        if (readerControlStyleList.Name == "ControlStyle")
                        {
                            string strKey = string.Empty;
                            string strValue = string.Empty;
                            // A missing or empty Key or Value is stored as an empty string rather
                            // than skipped.
                            if (readerControlStyleList.ReadToFollowing("Key"))
                            {
                                if (!readerControlStyleList.IsEmptyElement)
                                    strKey = readerControlStyleList.ReadElementContentAsString();
                            }
                            if (readerControlStyleList.ReadToFollowing("Value"))
                            {
                                if (!readerControlStyleList.IsEmptyElement)
                                    strValue = readerControlStyleList.ReadElementContentAsString();
                            }
                            // The pair is added to whatever ControlStyle already holds, so the
                            // model's existing entries are not cleared first.
                            control.ControlStyle.Add(strKey, strValue);
                        }
                    }
                }

            }
            //BackColor
            if (reader.ReadToFollowing("BackColor"))
            {
                if (!reader.IsEmptyElement)
                {
                    string strColor = reader.ReadElementContentAsString();
                    // A KnownColor name such as "Red" comes back as that named colour. Any other
                    // text must be a signed ARGB integer; for example, "-16776961" is 0xFF0000FF,
                    // which is opaque blue. Text that is neither throws FormatException.
                    if (IsKnownColor(strColor))
                        control.BackColor = Color.FromName(strColor);
                    else
                        control.BackColor = Color.FromArgb(int.Parse(strColor));                    
                }
            }
            //ForeColor
            if (reader.ReadToFollowing("ForeColor"))
            {
                if (!reader.IsEmptyElement)
                {
                    // ForeColor is always stored as an ARGB integer, so the value is taken as an
                    // int without checking for a name.
                    control.ForeColor = Color.FromArgb(reader.ReadElementContentAsInt());
                }
            }
            //TextFont
            if (reader.ReadToFollowing("TextFont"))
            {
                // These defaults are used for any TextFont child that is missing or empty. For
                // example, a TextFont holding only a Name of "Verdana" gives Verdana at 8 points,
                // Regular.
                string strName = "Arial";
                float fSize = 8;
                FontStyle style = FontStyle.Regular;
                GraphicsUnit unit = GraphicsUnit.Point;

                XmlReader readerSubTree = reader.ReadSubtree();                
                // The subtree keeps the font's Name from matching the ModelName-level elements or
                // later siblings.
                while (readerSubTree.Read()) 
                { 
                    if (readerSubTree.Name == "Name")
                    {
                        if (!readerSubTree.IsEmptyElement)                            
                            strName = readerSubTree.ReadString();
                    }
                    else if (readerSubTree.Name == "Size")
                    {
                        if (!readerSubTree.IsEmptyElement)
                        {
                            string strValue = readerSubTree.ReadString();
                            // Mirrors the Width parsing: "8,25" becomes "8.25" and parses to 8.25
                            // with the invariant culture.
                            strValue = strValue.Replace(',', '.');
                            fSize = float.Parse(strValue, CultureInfo.InvariantCulture);
                        }
                    }
                    else if (readerSubTree.Name == "Style")
                    {
                        if (!readerSubTree.IsEmptyElement)                            
                            style = (FontStyle)Enum.Parse(typeof(FontStyle), readerSubTree.ReadString());
                    }
                    else if (readerSubTree.Name == "Unit")
                    {
                        if (!readerSubTree.IsEmptyElement)                           
                            unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), readerSubTree.ReadString());
                    }
                }
                readerSubTree.Close();
                // The Font is replaced as a whole, so partial TextFont content still resets the
                // other font fields to the defaults above.
                control.TextFont = new Font(strName, fSize, style, unit);
            }
            //BorderStyle
            if (reader.ReadToFollowing("BorderStyle"))
            {
                // Requires a BorderStyle member name such as "Solid"; Enum.Parse throws on other
                // text.
                if (!reader.IsEmptyElement)                
                    control.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), reader.ReadElementContentAsString());
            }
            //BorderWidth
            if (reader.ReadToFollowing("BorderWidth"))
            {
                UnitType SingleUnitType = UnitType.Pixel;                
                // Unlike Width and Height, a missing or empty Value gives a 1 pixel border, while
                // an explicit 0 still turns into Unit.Empty.
                double dWidthValue = 1;

                XmlReader readerSubTree = reader.ReadSubtree();
                while (readerSubTree.Read())
                {
                    if (readerSubTree.Name == "Type")
                    {                        
                        if (!readerSubTree.IsEmptyElement)                            
                            SingleUnitType = (UnitType)Enum.Parse(typeof(UnitType), readerSubTree.ReadString());
                    }
                    else if (readerSubTree.Name == "Value")
                    {
                        if (!readerSubTree.IsEmptyElement)
                        {
                            string strValue = readerSubTree.ReadString();
                            strValue = strValue.Replace(',', '.');
                            dWidthValue = double.Parse(strValue, CultureInfo.InvariantCulture.NumberFormat);
                        }                            
                    }
                }
                readerSubTree.Close();
                
                control.BorderWidth = new Unit(dWidthValue, SingleUnitType);
                if (dWidthValue == 0)
                    control.BorderWidth = Unit.Empty;
            }
            //BorderColor
            if (reader.ReadToFollowing("BorderColor"))
            {
                if (!reader.IsEmptyElement)
                {
                    // Like ForeColor, BorderColor is read only as an ARGB integer.
                    control.BorderColor = Color.FromArgb(reader.ReadElementContentAsInt());
                }
            }
            //STR_ID
            if (reader.ReadToFollowing("STR_ID"))
            {
                if (!reader.IsEmptyElement)
                {
                    // An empty STR_ID element leaves the control's current STR_ID unchanged.
                    control.STR_ID = reader.ReadElementContentAsString();
                }
            }

        }

        //Data bind write/readers
        protected void WriteDataBind(CPortalXMLWriter writer, CDataBindControl dataBind)
        {
            //DataGroup
            writer.WriteStartElement("DataGroup");
            // Writes the four binding fields as siblings in the order ReadDataBind searches for
            // them. A null Value or RuntimeValue gives an empty element, which the reader skips.
            writer.WriteString(dataBind.DataGroup);
            writer.WriteEndElement();
            //DataColumn
            writer.WriteStartElement("DataColumn");
            writer.WriteString(dataBind.DataColumn);
            writer.WriteEndElement();
            //Value
            writer.WriteStartElement("Value");
            if (dataBind.Value != null)
                writer.WriteValue(dataBind.Value);
            writer.WriteEndElement();
            //RuntimeValue
            writer.WriteStartElement("RuntimeValue");
            if (dataBind.RuntimeValue != null)
                writer.WriteValue(dataBind.RuntimeValue);
            writer.WriteEndElement();
        }

        protected void ReadDataBind(XmlReader reader, CDataBindControl dataBind)
        {
            //DataGroup
            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement)
                    dataBind.DataGroup = reader.ReadElementContentAsString();
            }
            //DataColumn
            if (reader.ReadToFollowing("DataColumn"))
            {
                if (!reader.IsEmptyElement)
                    dataBind.DataColumn = reader.ReadElementContentAsString();
            }
            //Value
            if (reader.ReadToFollowing("Value"))
            {
                // Without a schema, ReadElementContentAsObject returns the text as a string, so a
                // Value written from a number or date comes back as a string.
                if (!reader.IsEmptyElement)
                    dataBind.Value = reader.ReadElementContentAsObject();
            }
            //RuntimeValue
            if (reader.ReadToFollowing("RuntimeValue"))
            {
                if (!reader.IsEmptyElement)
                    dataBind.RuntimeValue = reader.ReadElementContentAsString();
            }
        }

        //其他 item 的讀寫 (A standardized approach)
        protected void WriteListItem(CPortalXMLWriter writer, ListItem item)
        {
            // Wraps the item's fields in a ListItem element, so a caller can write several items
            // in a row under one parent.
            writer.WriteStartElement("ListItem");
            //Text
            writer.WriteStartElement("Text");
            writer.WriteString(item.Text);
            writer.WriteEndElement();
            //Value
            writer.WriteStartElement("Value");
            writer.WriteString(item.Value);
            writer.WriteEndElement();
            //Enabled
            writer.WriteStartElement("Enabled");
            writer.WriteValue(item.Enabled);
            writer.WriteEndElement();
            //Selected
            writer.WriteStartElement("Selected");
            writer.WriteValue(item.Selected);
            writer.WriteEndElement();
            //WriteEnd
            writer.WriteEndElement();
        }

        /// <summary>
        /// Searches forward from the current position without checking for empty elements. An empty
        /// Text or Value reads as an empty string, but an empty Enabled or Selected makes
        /// bool.Parse throw. The reader ends after the Selected element, ready for the next
        /// ListItem.
        /// </summary>
        protected ListItem ReadListItem(XmlReader reader)
        {

            ListItem SingleItem = new ListItem();

            //Text
            if (reader.ReadToFollowing("Text"))
            {
                SingleItem.Text = reader.ReadElementContentAsString();
            }
            //Value
            if (reader.ReadToFollowing("Value"))
            {
                SingleItem.Value = reader.ReadElementContentAsString();
            }
            //Enabled
            if (reader.ReadToFollowing("Enabled"))
            {
                SingleItem.Enabled = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }
            //Selected
            if (reader.ReadToFollowing("Selected"))
            {
                SingleItem.Selected = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }
            return SingleItem;
        }

        /// <summary>
        /// Writes nothing for a null style, so the caller's enclosing element stays empty;
        /// ReadTableItemStyle treats that empty element as a default style. Each field is a
        /// complete element written with WriteFullElement.
        /// </summary>
        protected void WriteTableItemStyle(CPortalXMLWriter writer, TableItemStyle tis)
        {
            if (tis != null)
            {
                //BackColor
                WriteFullElement(writer, "BackColor", SerializeColor(tis.BackColor));
                //BorderColor
                WriteFullElement(writer, "BorderColor", SerializeColor(tis.BorderColor));
                //BorderStyle
                WriteFullElement(writer, "BorderStyle", tis.BorderStyle.ToString());
                //BorderWidth
                writer.WriteStartElement("BorderWidth");
                WriteFullElement(writer, "Type", tis.BorderWidth.Type.ToString());
                // The Unit value is passed as a double, and WriteValue writes it in invariant XML
                // form, which ReadElementContentAsDouble can read back.
                WriteFullElement(writer, "Value", tis.BorderWidth.Value);
                writer.WriteEndElement();
                //Font
                writer.WriteStartElement("Font");
                WriteFullElement(writer, "Bold", tis.Font.Bold);
                WriteFullElement(writer, "Italic", tis.Font.Italic);
                WriteFullElement(writer, "Name", tis.Font.Name);
                WriteFullElement(writer, "Overline", tis.Font.Overline);
                    // A FontUnit is written as its FontSize kind, such as "AsUnit" or "Large",
                    // plus a nested Unit holding its type and value.
                    writer.WriteStartElement("Size");
                    WriteFullElement(writer, "Type", tis.Font.Size.Type.ToString());
                        writer.WriteStartElement("Unit");
                        WriteFullElement(writer, "Type", tis.Font.Size.Unit.Type.ToString());
                        WriteFullElement(writer, "Value", tis.Font.Size.Unit.Value);
                        writer.WriteEndElement();
                    writer.WriteEndElement();
                WriteFullElement(writer, "Strikeout", tis.Font.Strikeout);
                WriteFullElement(writer, "Underline", tis.Font.Underline);
                writer.WriteEndElement();
                //ForeColor
                WriteFullElement(writer, "ForeColor", SerializeColor(tis.ForeColor));
                //Height
                writer.WriteStartElement("Height");
                WriteFullElement(writer, "Type", tis.Height.Type.ToString());
                WriteFullElement(writer, "Value", tis.Height.Value);                
                writer.WriteEndElement();
                //HorizontalAlign
                WriteFullElement(writer, "HorizontalAlign", tis.HorizontalAlign.ToString());
                //VerticalAlign
                WriteFullElement(writer, "VerticalAlign", tis.VerticalAlign.ToString());                
                //Width
                writer.WriteStartElement("Width");
                WriteFullElement(writer, "Type", tis.Width.Type.ToString());
                WriteFullElement(writer, "Value", tis.Width.Value);                
                writer.WriteEndElement();
                //Wrap
                WriteFullElement(writer, "Wrap", tis.Wrap);
            }
        }

        protected TableItemStyle ReadTableItemStyle(XmlReader reader)
        {
            // Properties with no usable element keep the defaults of a new TableItemStyle.
            TableItemStyle ItemStyle = new TableItemStyle();

            // The reader must sit on the style's enclosing element. An empty element means
            // WriteTableItemStyle was given null, so a default style is returned without reading
            // further.
            if (reader.IsEmptyElement)
                return ItemStyle;
            else
            {
                //BackColor
                if (reader.ReadToFollowing("BackColor"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.BackColor = DeserializeColor(reader.ReadElementContentAsString());
                }
                //BorderColor
                if (reader.ReadToFollowing("BorderColor"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.BorderColor = DeserializeColor(reader.ReadElementContentAsString());
                }
                //BorderStyle
                if (reader.ReadToFollowing("BorderStyle"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), reader.ReadElementContentAsString());
                }
                //BorderWidth
                if (reader.ReadToFollowing("BorderWidth"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        //Type                        
                        UnitType WidthType = UnitType.Percentage;
                        double Value = 0;
                        //Type
                        if (reader.ReadToFollowing("Type"))
                            WidthType = (UnitType)Enum.Parse(typeof(UnitType), reader.ReadElementContentAsString());
                        //Value
                        if (reader.ReadToFollowing("Value"))
                            Value = reader.ReadElementContentAsDouble();
                        ItemStyle.BorderWidth = new Unit(Value, WidthType);
                    }
                }
                //Font
                if (reader.ReadToFollowing("Font"))
                {
                    
                    //Bold
                    if (reader.ReadToFollowing("Bold"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Bold = bool.Parse(reader.ReadElementContentAsString().ToLower());
                    }
                    //Italic
                    if (reader.ReadToFollowing("Italic"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Italic = bool.Parse(reader.ReadElementContentAsString().ToLower());
                    }
                    //Name
                    if (reader.ReadToFollowing("Name"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Name = reader.ReadElementContentAsString();
                    }
                    //Overline
                    if (reader.ReadToFollowing("Overline"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Overline = bool.Parse(reader.ReadElementContentAsString().ToLower());
                    }
                    //Size
                    if (reader.ReadToFollowing("Size"))
                    {
                        if (!reader.IsEmptyElement)
                        {
                            //Type
                            FontSize SizeType = FontSize.AsUnit;
                            //Unit Type
                            UnitType UnitSizeType = UnitType.Percentage;
                            //Value
                            double Value = 0;

                            //Type
                            if (reader.ReadToFollowing("Type"))
                            {
                                // An empty Type keeps AsUnit, so the size is then built from the
                                // nested Unit.
                                if (!reader.IsEmptyElement)
                                    SizeType = (FontSize)Enum.Parse(typeof(FontSize), reader.ReadElementContentAsString());
                            }
                            //Unit
                            if (reader.ReadToFollowing("Unit"))
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    //UnitType
                                    if (reader.ReadToFollowing("Type"))
                                    {
                                        if (!reader.IsEmptyElement)
                                            UnitSizeType = (UnitType)Enum.Parse(typeof(UnitType), reader.ReadElementContentAsString());
                                    }
                                    //Value
                                    if (reader.ReadToFollowing("Value"))
                                    {
                                        if (!reader.IsEmptyElement)
                                            Value = reader.ReadElementContentAsDouble();
                                    }
                                }
                            }
                            //FontUnit
                            FontUnit unit = SizeType == FontSize.AsUnit ? new FontUnit(Value, UnitSizeType) : new FontUnit(SizeType);
                            ItemStyle.Font.Size = unit;                            
                        }
                    }
                    //Strikeout
                    if (reader.ReadToFollowing("Strikeout"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Strikeout = bool.Parse(reader.ReadElementContentAsString().ToLower());
                    }
                    //Underline
                    if (reader.ReadToFollowing("Underline"))
                    {
                        if (!reader.IsEmptyElement)
                            ItemStyle.Font.Underline = bool.Parse(reader.ReadElementContentAsString().ToLower());
                    }                    
                }
                //ForeColor
                if (reader.ReadToFollowing("ForeColor"))
                {
                    // DeserializeColor reads both forms written by SerializeColor, so named
                    // colours such as "Red" survive a round trip here.
                    if (!reader.IsEmptyElement)
                        ItemStyle.ForeColor = DeserializeColor(reader.ReadElementContentAsString());
                }
                //Height
                if (reader.ReadToFollowing("Height"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        //Type                        
                        UnitType HeightType = UnitType.Percentage;
                        double Value = 0;
                        //Type
                        if (reader.ReadToFollowing("Type"))
                            HeightType = (UnitType)Enum.Parse(typeof(UnitType), reader.ReadElementContentAsString());
                        //Value
                        if (reader.ReadToFollowing("Value"))
                            Value = reader.ReadElementContentAsDouble();
                        ItemStyle.Height = new Unit(Value, HeightType);
                    }
                }
                //HorizontalAlign
                if (reader.ReadToFollowing("HorizontalAlign"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.HorizontalAlign = (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), reader.ReadElementContentAsString());
                }
                //VerticalAlign
                if (reader.ReadToFollowing("VerticalAlign"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.VerticalAlign = (VerticalAlign)Enum.Parse(typeof(VerticalAlign), reader.ReadElementContentAsString());
                }
                //Width
                if (reader.ReadToFollowing("Width"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        //Type                        
                        UnitType WidthType = UnitType.Percentage;
                        double Value = 0;
                        //Type
                        if (reader.ReadToFollowing("Type"))
                            WidthType = (UnitType)Enum.Parse(typeof(UnitType), reader.ReadElementContentAsString());
                        //Value
                        if (reader.ReadToFollowing("Value"))
                            Value = reader.ReadElementContentAsDouble();
                        ItemStyle.Width = new Unit(Value, WidthType);
                    }
                }
                //Wrap
                if (reader.ReadToFollowing("Wrap"))
                {
                    if (!reader.IsEmptyElement)
                        ItemStyle.Wrap = bool.Parse(reader.ReadElementContentAsString().ToLower());
                }
                // The reader is left after the Wrap element, or at the end of the input if Wrap
                // was not found.
                return ItemStyle;
            }
        }

        #endregion

        #region Each pair of write/read for single element protected functions

        //從開始到結束整個element Write
        protected void WriteFullElement(CPortalXMLWriter writer, string Name, object value)
        {
            // A null value leaves the element empty, and the readers treat an empty element as
            // "keep the default".
            writer.WriteStartElement(Name);
            if(value != null)
                writer.WriteValue(value);
            writer.WriteEndElement();
            // Flushes after each element, so the output becomes visible element by element.
            writer.Flush();
        }

        //Handling known color
        protected bool IsKnownColor(string strColor)
        {
            // The KnownColor names are loaded into a static list shared by all instances when the
            // class is initialised, so threads only read it here.

            if (m_KnownColors.Contains(strColor))
            {
                // Matching uses List.Contains with the default string comparer, which is ordinal
                // and case-sensitive. "Red" matches but "red" does not, and "red" would then fail
                // in int.Parse.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty gives null, which leaves the element empty. Named, known or system colours give
        /// their name, for example "Red" or "Control". Any other colour gives its signed ARGB
        /// integer, for example Color.FromArgb(255, 0, 0) gives "-65536".
        /// </summary>
        protected string SerializeColor(Color color)
        {
            if (color.IsEmpty)
                return null;
            if (color.IsNamedColor ||
                color.IsKnownColor ||
                color.IsSystemColor)
                return color.Name;
            else
                return color.ToArgb().ToString();
        }

        /// <summary>
        /// The reverse of SerializeColor. "-65536" gives opaque red, but as an unnamed colour, so a
        /// later SerializeColor writes the integer again. Text that is neither a known name nor an
        /// integer throws FormatException.
        /// </summary>
        protected Color DeserializeColor(string strColor)
        {
            if (IsKnownColor(strColor))
                return Color.FromName(strColor);
            else
                return Color.FromArgb(int.Parse(strColor));
        }

        #endregion

        /// <summary>
        /// Holds the name of every KnownColor member, including system colours such as
        /// "ActiveBorder" and "Transparent" as well as web colours. It is filled once, before first
        /// use of the class, and is only read after that.
        /// </summary>
        private static List<string> m_KnownColors = new List<string>(Enum.GetNames(typeof(KnownColor)));

    }
}
