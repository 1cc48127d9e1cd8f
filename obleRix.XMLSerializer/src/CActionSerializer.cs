/*
 * Writes an action model as XML and reads it back, inside the base element handled by the
 * inherited WriteStartBase, WriteEndBase and ReadStartBase. When the action reports HasConfig, its
 * configuration object goes into a Config element. The action manager supplies the config type for
 * the action's name, and an XmlSerializer built for that type writes the object, or rebuilds it
 * into the Config property when reading.
 */
namespace PortalBuilder.XMLSerializer
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using PortalBuilder.Model;
    using PortalBuilder.Actions;
    
    
    /// <summary>
    /// Deserialize/Serialize the Activity to a xmlreader/writer.
    /// </summary>
    internal class CActionSerializer : CModelSerializer
    {
        public CActionSerializer()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            IAction _Action = model as IAction;

            WriteStartBase(writer, model);

            if (_Action.HasConfig)
            {
                writer.WriteStartElement("Config");
                // The finally block closes Config even when serializing the configuration throws,
                // so the writer's open elements stay matched with the closing WriteEndBase.
                try
                {
                    Type _Type = oXActionManager.Manager.GetActionConfigType(_Action.ActionName);
                    XmlSerializer _Serializer = new XmlSerializer(_Type);
                    _Serializer.Serialize(writer, _Action.Config);
                }
                catch (Exception _Error)
                {
                    throw _Error;
                }
                finally
                {
                    writer.WriteEndElement();
                }
            }

            WriteEndBase(writer);
        }

        /// <summary>
        /// Reading stops after the configuration object; no matching end call is made for the base
        /// element here.
        /// </summary>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IAction _Action = model as IAction;

            ReadStartBase(reader, model);

            if (_Action.HasConfig)
            {
                if (reader.ReadToFollowing("Config"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        Type _Type = oXActionManager.Manager.GetActionConfigType(_Action.ActionName);
                        // XmlSerializer names the root element after the type when the type gives
                        // no other root name, so the configuration object is found by the config
                        // type's Name.
                        if (reader.ReadToFollowing(_Type.Name))
                        {
                            XmlSerializer _Serializer = new XmlSerializer(_Type);
                            _Action.Config = (IActionConfig)_Serializer.Deserialize(reader);
                        }
                    }
                }
            }
        }
    }
}
