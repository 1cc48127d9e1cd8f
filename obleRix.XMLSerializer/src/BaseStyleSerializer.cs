/*
 * Writes a style model's colours, font, border, size and CSS class as nested XML elements and
 * reads them back in the same order, using defaults for any font or size part that is missing.
 * BaseStyleSerializer does all of the reading and writing for CBaseStyle. Each menu style
 * serializer below inherits that logic unchanged and only overrides OnCreateInstance, so
 * CreateInstance yields its own model type. Each builder pairs a model type name from ModelType
 * with a new serializer of the matching class. Subclasses can add elements through OnSerialize and
 * OnDeserialize, which run inside the same wrapper after CssClass.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Xml;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Serialize and Deserialize must keep the same element order, because reading only moves
    /// forward through the XML.
    /// </summary>
    public class BaseStyleSerializer : CModelSerializer
    {

        #region Public Methods

        /// <summary>
        /// The model must be a CBaseStyle. Elements are written in a fixed order: BackColor,
        /// ForeColor, TextFont, BorderStyle, BorderWidth, BorderColor, Width, Height, CssClass.
        /// Deserialize depends on that order, so a new element has to go in at the same place on
        /// both sides.
        /// </summary>
        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            CBaseStyle item = model as CBaseStyle;

            WriteStartBase( writer, model );

            // BackColor

            writer.WriteStartElement( "BackColor" );
            // BackColor goes through SerializeColor, unlike ForeColor and BorderColor, so
            // Deserialize accepts either a colour name or an integer for it.
            writer.WriteString( SerializeColor( item.BackColor ) );
            writer.WriteEndElement();

            // ForeColor

            writer.WriteStartElement( "ForeColor" );
            // ForeColor and BorderColor are written as ARGB integers, even for named
            // colours, so they read back as unnamed colours with the same value. An empty colour is
            // left as an empty element.
            if ( !item.ForeColor.IsEmpty )
                writer.WriteString( item.ForeColor.ToArgb().ToString() );
            writer.WriteEndElement();

            // TextFont

            writer.WriteStartElement( "TextFont" );

            writer.WriteStartElement( "Name" );
            writer.WriteString( item.TextFont.Name );
            writer.WriteEndElement();

            writer.WriteStartElement( "Size" );
            // Size is formatted with the current culture, so it may carry a comma as the decimal
            // separator. Deserialize turns commas into points before parsing.
            writer.WriteString( item.TextFont.Size.ToString() );
            writer.WriteEndElement();

            writer.WriteStartElement( "Style" );
            // FontStyle is a flags enum, so a bold italic font writes "Bold, Italic". Enum.Parse
            // reads that back as the combined value.
            writer.WriteString( item.TextFont.Style.ToString() );
            writer.WriteEndElement();

            writer.WriteStartElement( "Unit" );
            writer.WriteString( item.TextFont.Unit.ToString() );
            writer.WriteEndElement();

            writer.WriteEndElement();

            // BorderStyle

            writer.WriteStartElement( "BorderStyle" );
            writer.WriteString( item.BorderStyle.ToString() );
            writer.WriteEndElement();

            // BorderWidth

            writer.WriteStartElement( "BorderWidth" );

            // Type
            writer.WriteStartElement( "Type" );
            writer.WriteString( item.BorderWidth.Type.ToString() );
            writer.WriteEndElement();

            // Value
            writer.WriteStartElement( "Value" );
            // WriteValue formats the double in XML number form, with a point, e.g. 2.5.
            writer.WriteValue( item.BorderWidth.Value );
            writer.WriteEndElement();

            writer.WriteEndElement();

            // BorderColor

            writer.WriteStartElement( "BorderColor" );
            if ( !item.BorderColor.IsEmpty )
                writer.WriteString( item.BorderColor.ToArgb().ToString() );
            writer.WriteEndElement();

            // Width

            writer.WriteStartElement( "Width" );

            // Type
            writer.WriteStartElement( "Type" );
            writer.WriteString( item.Width.Type.ToString() );
            writer.WriteEndElement();

            // Value
            writer.WriteStartElement( "Value" );
            writer.WriteValue( item.Width.Value );
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Height

            writer.WriteStartElement( "Height" );

            // Type
            writer.WriteStartElement( "Type" );
            writer.WriteString( item.Height.Type.ToString() );
            writer.WriteEndElement();

            // Value
            writer.WriteStartElement( "Value" );
            writer.WriteValue( item.Height.Value );
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Cssclasse
            writer.WriteStartElement( "CssClass" );
            writer.WriteString( item.CssClass );
            writer.WriteEndElement();

            // Runs before WriteEndBase, so a subclass's extra elements land inside this model's
            // wrapper, after CssClass.
            OnSerialize( writer, model );

            WriteEndBase( writer );
        }

        /// <summary>
        /// ReadToFollowing only scans forward, so elements must appear in the written order. If one
        /// element is absent, its scan runs to the end of the input, and every property after it
        /// keeps its current value. An empty element leaves its property unchanged.
        /// </summary>
        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model ) 
        {
            CBaseStyle item = model as CBaseStyle;

            ReadStartBase( reader, model );

            // BackColor

            if ( reader.ReadToFollowing( "BackColor" ) )
            {
                if ( !reader.IsEmptyElement )
                {
                    string value = reader.ReadElementContentAsString();

                    // If IsKnownColor accepts the text, it is used as a colour name. Otherwise it
                    // must be an integer, or int.Parse throws FormatException.
                    if ( IsKnownColor( value ) )
                        item.BackColor = Color.FromName( value );
                    else
                        item.BackColor = Color.FromArgb( int.Parse( value ) );
                }
            }

            if ( reader.ReadToFollowing( "ForeColor" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.ForeColor = Color.FromArgb( reader.ReadElementContentAsInt() );
            }

            if ( reader.ReadToFollowing( "TextFont" ) )
            {
                // These defaults cover any child that is missing or empty. For example, TextFont
                // holding only <Size>12</Size> gives Arial, size 12, Regular, in points.
                string fname = "Arial"; float fsize = 8; FontStyle fstyle = FontStyle.Regular; GraphicsUnit funit = GraphicsUnit.Point;

                // ReadSubtree keeps the loop within TextFont and its children. Closing it
                // afterwards leaves the outer reader on TextFont's end tag, so the next scan
                // starts after the font.
                XmlReader subReader = reader.ReadSubtree();

                while ( subReader.Read() )
                {
                    if ( subReader.Name == "Name" )
                    {
                        if ( !subReader.IsEmptyElement )
                            fname = subReader.ReadString();
                    }
                    else if ( subReader.Name == "Size" )
                    {
                        if ( !subReader.IsEmptyElement )
                        {
                            String strvalue = subReader.ReadString();
                            // A comma is taken as the decimal point and the value is parsed with
                            // the invariant culture, so "8,5" and "8.5" both give 8.5.
                            strvalue = strvalue.Replace( ',', '.' );
                            fsize = float.Parse( strvalue, CultureInfo.InvariantCulture );
                        }
                    }
                    else if ( subReader.Name == "Style" )
                    {
                        if ( !subReader.IsEmptyElement )
                            fstyle = (FontStyle)Enum.Parse( typeof( FontStyle ), subReader.ReadString() );
                    }
                    else if ( subReader.Name == "Unit" )
                    {
                        if ( !subReader.IsEmptyElement )
                            funit = (GraphicsUnit)Enum.Parse( typeof( GraphicsUnit ), subReader.ReadString() );
                    }
                }

                subReader.Close();

                item.TextFont = new Font( fname, fsize, fstyle, funit );
            }

            if ( reader.ReadToFollowing( "BorderStyle" ) )
            {
                // The text must be a member name of the Web BorderStyle enum, or Enum.Parse throws
                // ArgumentException.
                if ( !reader.IsEmptyElement )
                    item.BorderStyle = (BorderStyle)Enum.Parse( typeof( BorderStyle ), reader.ReadElementContentAsString() );
            }

            // BorderWidth

            if ( reader.ReadToFollowing( "BorderWidth" ) )
            {
                // BorderWidth falls back to 1 pixel when Value is absent. Width and Height fall
                // back to 0, which ends as Unit.Empty.
                UnitType btype = UnitType.Pixel; double bvalue = 1;

                XmlReader subReader = reader.ReadSubtree();

                while ( subReader.Read() )
                {
                    // Type

                    if ( subReader.Name == "Type" )
                    {
                        if ( !subReader.IsEmptyElement )
                            btype = (UnitType)Enum.Parse( typeof( UnitType ), subReader.ReadString() );
                    }

                    // Value

                    else if ( subReader.Name == "Value" )
                    {
                        if ( !subReader.IsEmptyElement )
                        {
                            String strvalue = subReader.ReadString();
                            // Uses the same comma-to-point step as the font size, so "1,5" and
                            // "1.5" both give 1.5.
                            strvalue = strvalue.Replace( ',', '.' );

                            bvalue = double.Parse( strvalue, CultureInfo.InvariantCulture.NumberFormat );
                        }
                    }
                }

                subReader.Close();

                item.BorderWidth = new Unit( bvalue, btype );
                // Zero means not set. Type Pixel with Value 0 leaves BorderWidth as Unit.Empty
                // rather than a zero-pixel unit.
                if ( bvalue == 0 )
                    item.BorderWidth = Unit.Empty;
            }

            // BorderColor

            if ( reader.ReadToFollowing( "BorderColor" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.BorderColor = Color.FromArgb( reader.ReadElementContentAsInt() );
            }

            // Width

            if ( reader.ReadToFollowing( "Width" ) )
            {
                // A missing or zero Value leaves Width as Unit.Empty; Height below follows the
                // same scheme.
                UnitType btype = UnitType.Pixel; double bvalue = 0;

                XmlReader subReader = reader.ReadSubtree();

                while ( subReader.Read() )
                {
                    // Type

                    if ( subReader.Name == "Type" )
                    {
                        if ( !subReader.IsEmptyElement )
                            btype = (UnitType)Enum.Parse( typeof( UnitType ), subReader.ReadString() );
                    }

                    // Value

                    else if ( subReader.Name == "Value" )
                    {
                        if ( !subReader.IsEmptyElement )
                        {
                            String strvalue = subReader.ReadString();
                            strvalue = strvalue.Replace( ',', '.' );

                            bvalue = double.Parse( strvalue, CultureInfo.InvariantCulture.NumberFormat );
                        }
                    }
                }

                subReader.Close();

                item.Width = new Unit( bvalue, btype );
                if ( bvalue == 0 )
                    item.Width = Unit.Empty;
            }

            // Height

            if ( reader.ReadToFollowing( "Height" ) )
            {
                UnitType btype = UnitType.Pixel; double bvalue = 0;

                XmlReader subReader = reader.ReadSubtree();

                while ( subReader.Read() )
                {
                    // Type

                    if ( subReader.Name == "Type" )
                    {
                        if ( !subReader.IsEmptyElement )
                            btype = (UnitType)Enum.Parse( typeof( UnitType ), subReader.ReadString() );
                    }

                    // Value

                    else if ( subReader.Name == "Value" )
                    {
                        if ( !subReader.IsEmptyElement )
                        {
                            String strvalue = subReader.ReadString();
                            strvalue = strvalue.Replace( ',', '.' );

                            bvalue = double.Parse( strvalue, CultureInfo.InvariantCulture.NumberFormat );
                        }
                    }
                }

                subReader.Close();

                item.Height = new Unit( bvalue, btype );
                if ( bvalue == 0 )
                    item.Height = Unit.Empty;
            }

            // CssClass

            if ( reader.ReadToFollowing( "CssClass" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.CssClass = reader.ReadElementContentAsString();
            }

            // Called last, so a subclass reads its elements after CssClass, the same place where
            // OnSerialize writes them.
            OnDeserialize( reader, model );
        }

        /// <summary>
        /// Delegates to OnCreateInstance, so a subclass changes only the model type it creates.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return OnCreateInstance();
        }

        protected virtual CBaseStyle OnCreateInstance()
        {
            return new CBaseStyle();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// No-op by default. Overrides write additional elements, and must keep the same order as
        /// their OnDeserialize.
        /// </summary>
        protected virtual void OnSerialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model ) { }

        protected virtual void OnDeserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model ) { }

        #endregion

    }

    /// <summary>
    /// Maps the CBaseStyle type name to a new BaseStyleSerializer. Both Build overloads ignore
    /// constructorValues.
    /// </summary>
    public class BaseStyleSerializerBuilder : CModelSerializerBuilder
    {
        public BaseStyleSerializerBuilder()
        {
        }

        protected override string ModelType
        {
            get
            {
                return typeof( CBaseStyle ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new BaseStyleSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new BaseStyleSerializer();
        }
    }

    /// <summary>
    /// Reads and writes exactly as BaseStyleSerializer does; only the created model is a
    /// MenuItemStyle.
    /// </summary>
    public class MenuItemStyleSerializer : BaseStyleSerializer
    {
        public MenuItemStyleSerializer()
        {
        }

        protected override CBaseStyle OnCreateInstance()
        {
            return new PortalBuilder.Model.MenuItemStyle();
        }
    }

    /// <summary>
    /// Maps the MenuItemStyle type name to a new MenuItemStyleSerializer, whichever Build overload
    /// is used.
    /// </summary>
    public class MenuItemStyleSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( PortalBuilder.Model.MenuItemStyle ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new MenuItemStyleSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new MenuItemStyleSerializer();
        }
    }

    /// <summary>
    /// Inherits all the reading and writing; the only difference is that it creates a
    /// SubMenuItemStyle.
    /// </summary>
    public class SubMenuItemStyleSerializer : BaseStyleSerializer 
    {
        public SubMenuItemStyleSerializer() 
        {
        }

        protected override CBaseStyle OnCreateInstance()
        {
            return new SubMenuItemStyle();
        }
    }

    public class SubMenuItemStyleSerializerBuilder : CModelSerializerBuilder 
    {
        protected override string ModelType 
        {
            get {
                return typeof( SubMenuItemStyle ).Name;
            }
        }

        protected override CModelSerializer Build() 
        {
            return new SubMenuItemStyleSerializer();
        }

        protected override CModelSerializer Build(Object[] constructorValues) 
        {
            return new SubMenuItemStyleSerializer();
        }
    }

    /// <summary>
    /// Inherits all the reading and writing; the only difference is that it creates a
    /// MenuItemHoverStyle.
    /// </summary>
    public class MenuItemHoverStyleSerializer : BaseStyleSerializer
    {
        public MenuItemHoverStyleSerializer()
        {
        }

        protected override CBaseStyle OnCreateInstance()
        {
            return new MenuItemHoverStyle();
        }
    }

    /// <summary>
    /// Maps the MenuItemHoverStyle type name to a new MenuItemHoverStyleSerializer;
    /// constructorValues are ignored.
    /// </summary>
    public class MenuItemHoverStyleSerializerrBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( MenuItemHoverStyle ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new MenuItemHoverStyleSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new MenuItemHoverStyleSerializer();
        }
    }

    /// <summary>
    /// Inherits all the reading and writing; the only difference is that it creates a
    /// SubMenuItemHoverStyle.
    /// </summary>
    public class SubMenuItemHoverStyleSerializer : BaseStyleSerializer
    {
        public SubMenuItemHoverStyleSerializer()
        {
        }

        protected override CBaseStyle OnCreateInstance()
        {
            return new SubMenuItemHoverStyle();
        }
    }

    public class SubMenuItemHoverStyleSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( SubMenuItemHoverStyle ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new SubMenuItemHoverStyleSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new SubMenuItemHoverStyleSerializer();
        }
    }
}
