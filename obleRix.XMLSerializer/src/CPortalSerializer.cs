/*
 * Saves and loads a whole portal as one index document plus a separate XML file for each
 * sub-model. Serialize writes the data, organization, page, process, navigation and layout
 * sections into the index in that fixed order. Each section holds the sub-model's UMID and
 * ModelName, and the sub-model's content goes to a file whose path comes from the portal
 * repository service. Deserialize reads the sections back in the same order with forward-only
 * searches, then rebuilds object references from stored UMIDs. Pages are loaded before processes
 * and navigation, because those two need the loaded pages, and process nodes are linked only after
 * every process file has been read.
 */
namespace PortalBuilder.XMLSerializer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Turns a CPortal into XML and back. The base class supplies the wrapper and field helpers
    /// used throughout (WriteStartBase, WriteEndBase, WriteFullElement, ReadStartBase).
    /// </summary>
    public class CPortalSerializer : CModelSerializer
    {
        public CPortalSerializer()
        {
        }

        /// <summary>
        /// Writes index elements in the order Data, Organization, PageControlModel, Processes,
        /// Navigation, Layout. Deserialize searches forward for these names in the same order, so
        /// the two must be changed together. Passing a model that is not a CPortal makes the cast
        /// throw.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model)
        {
            PortalBuilder.Model.CPortal target = (PortalBuilder.Model.CPortal) model;
            // The repository service maps each sub-model to the path of its own XML file.
            // Serialize and Deserialize ask it in the same way.
            PortalBuilder.PortalServices.IPortalRepositoryService service = (PortalBuilder.PortalServices.IPortalRepositoryService) PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalRepositoryService));
            // Opens the portal's root wrapper in the index; WriteEndBase at the end of the method
            // closes it.
            base.WriteStartBase(writer, model);
            writer.WriteStartElement("Data");
            // Deserialize sets only UMID and ModelName on a fresh sub-model before asking the
            // service for its path, so these two attributes must be enough to find the file again.
            writer.WriteAttributeString("UMID", target.DataModel.UMID);
            writer.WriteAttributeString("ModelName", target.DataModel.ModelName);
            string portalRepository = service.GetPortalRepository(target.DataModel);
            CPortalXMLWriter dataWriter = null;
            try
            {
                // The data model gets its own UTF-8, indented document, separate from the index
                // writer.
                dataWriter = new CPortalXMLWriter(portalRepository, Encoding.UTF8);
                dataWriter.Formatting = Formatting.Indented;
                dataWriter.WriteStartDocument();
                // The data file carries its own base wrapper around the data model content,
                // balanced by WriteEndBase below.
                base.WriteStartBase(dataWriter, target.DataModel);
                new CPortalDataModelSerializer().Serialize(dataWriter, target.DataModel);
                base.WriteEndBase(dataWriter);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The separate file is closed even when the data serializer throws; the exception
                // still propagates and stops the save.
                if (dataWriter != null)
                {
                    dataWriter.Close();
                }
            }
            // Closes the Data element in the index. This is reached only after the data file has
            // been written without error.
            writer.WriteEndElement();
            writer.WriteStartElement("Organization");
            writer.WriteAttributeString("UMID", target.OrganizationModel.UMID);
            writer.WriteAttributeString("ModelName", target.OrganizationModel.ModelName);
            string organizationRepository = service.GetPortalRepository(target.OrganizationModel);
            CPortalXMLWriter orgWriter = null;
            try
            {
                // The organization file holds, in this order, the organization itself, the unit
                // tree and the persons, which is the order Deserialize reads them.
                orgWriter = new CPortalXMLWriter(organizationRepository, Encoding.UTF8);
                orgWriter.Formatting = Formatting.Indented;
                orgWriter.WriteStartDocument();
                base.WriteStartBase(orgWriter, target.OrganizationModel);
                new COrganizationSerializer().Serialize(orgWriter, target.OrganizationModel.Organization);
                this.SerializeOrganizationUnits(target.OrganizationModel.OrganizationUnits, orgWriter);
                // The finally below closes Persons even if writing a person fails, so the
                // organization file keeps its nesting while the error propagates.
                orgWriter.WriteStartElement("Persons");
                try
                {
                    foreach (PortalBuilder.Model.IPerson person in target.OrganizationModel.Persons)
                    {
                        // Deserialize finds each person by an element whose name matches the
                        // Person class name.
                        base.WriteStartBase(orgWriter, person);
                        // Fields are written in a fixed order: Address, Email, FirstName,
                        // LastName, Title, AccountID. Deserialize looks for them forward in
                        // exactly this order.
                        base.WriteFullElement(orgWriter, "Address", person.Address);
                        base.WriteFullElement(orgWriter, "Email", person.eMail);
                        base.WriteFullElement(orgWriter, "FirstName", person.FirstName);
                        base.WriteFullElement(orgWriter, "LastName", person.LastName);
                        base.WriteFullElement(orgWriter, "Title", person.Title);
                        base.WriteFullElement(orgWriter, "AccountID", person.UserAccountID);
                        base.WriteEndBase(orgWriter);
                    }
                }
                finally
                {
                    orgWriter.WriteEndElement();
                }
                base.WriteEndBase(orgWriter);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (orgWriter != null)
                {
                    orgWriter.Close();
                }
            }
            // Closes Organization in the index after the organization file is closed.
            writer.WriteEndElement();
            // PageControlModel wraps three children, Pages, PortalStartupPage and
            // RoleStartupPages. It is closed only after all three are written.
            writer.WriteStartElement("PageControlModel");
            writer.WriteAttributeString("UMID", target.PageControlModel.UMID);
            writer.WriteAttributeString("ModelName", target.PageControlModel.ModelName);
            writer.WriteStartElement("Pages");
            // Each page gets an element in the index holding its UMID and ModelName, and its
            // content goes into its own file.
            using (IEnumerator<PortalBuilder.Model.IPortalPage> pageEnumerator = target.PageControlModel.Pages.GetEnumerator())
            {
                while (pageEnumerator.MoveNext())
                {
                    PortalBuilder.Model.PortalPage current = (PortalBuilder.Model.PortalPage) pageEnumerator.Current;
                    CPortalXMLWriter pageWriter = null;
                    try
                    {
                        // The element name records the page's runtime type so Deserialize can
                        // rebuild the right class. For example, a PortalSelectPage becomes
                        // <SelectPage UMID=... ModelName=...>, and any other PortalPage becomes
                        // <Page>.
                        if (current is PortalBuilder.Model.PortalInsertPage)
                        {
                            writer.WriteStartElement("InsertPage");
                        }
                        else if (current is PortalBuilder.Model.PortalSelectPage)
                        {
                            writer.WriteStartElement("SelectPage");
                        }
                        else if (current is PortalBuilder.Model.PortalPreviewPage)
                        {
                            writer.WriteStartElement("PreviewPage");
                        }
                        else
                        {
                            if (current == null)
                            {
                                throw new Exception("Serializer error! Unknown page: " + current.GetType().ToString());
                            }
                            writer.WriteStartElement("Page");
                        }
                        writer.WriteAttributeString("UMID", current.UMID);
                        writer.WriteAttributeString("ModelName", current.ModelName);
                        // Each page's file path is resolved separately from that page.
                        string pageRepository = service.GetPortalRepository(current);
                        pageWriter = new CPortalXMLWriter(pageRepository, Encoding.UTF8);
                        pageWriter.Formatting = Formatting.Indented;
                        pageWriter.WriteStartDocument();
                        // The same type checks as above choose the matching serializer, so the
                        // element name and the file format always agree.
                        if (current is PortalBuilder.Model.PortalInsertPage)
                        {
                            new CPortalInsertPageSerializer().Serialize(pageWriter, current);
                        }
                        else if (current is PortalBuilder.Model.PortalSelectPage)
                        {
                            new CPortalSelectPageSerializer().Serialize(pageWriter, current);
                        }
                        else if (current is PortalBuilder.Model.PortalPreviewPage)
                        {
                            new CPortalPreviewPageSerializer().Serialize(pageWriter, current);
                        }
                        else
                        {
                            new CPortalPageSerializer().Serialize(pageWriter, current);
                        }
                    }
                    finally
                    {
                        // Runs on success and on failure: the page file is closed and the page
                        // element in the index is ended, so the index nesting stays balanced.
                        if (pageWriter != null)
                        {
                            pageWriter.Close();
                        }
                        pageWriter = null;
                        writer.WriteEndElement();
                    }
                }
            }
            writer.WriteEndElement();
            // Only the UMID of the startup page is stored. The element is empty when there is
            // none, and Deserialize then skips it.
            writer.WriteStartElement("PortalStartupPage");
            if (target.PageControlModel.PortalStartupPage != null)
            {
                writer.WriteValue(target.PageControlModel.PortalStartupPage.UMID);
            }
            writer.WriteEndElement();
            writer.WriteStartElement("RoleStartupPages");
            // The role-to-page map is stored as pairs of role key and page UMID. For example, role
            // 3 mapped to page "P1" gives
            // <RoleStartupPage><Role>3</Role><Page>P1</Page></RoleStartupPage>.
            using (Dictionary<int, PortalBuilder.Model.PortalPage>.KeyCollection.Enumerator roleEnumerator = target.PageControlModel.RoleStartupPage.Keys.GetEnumerator())
            {
                while (roleEnumerator.MoveNext())
                {
                    int key = roleEnumerator.Current;
                    writer.WriteStartElement("RoleStartupPage");
                    base.WriteFullElement(writer, "Role", key);
                    base.WriteFullElement(writer, "Page", target.PageControlModel.RoleStartupPage[key].UMID);
                    writer.WriteEndElement();
                }
            }
            // Ends RoleStartupPages; the next WriteEndElement ends PageControlModel.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("Processes");
            writer.WriteAttributeString("UMID", target.ProcessModel.UMID);
            writer.WriteAttributeString("ModelName", target.ProcessModel.ModelName);
            // Each process is written to its own file. Its node links are stored there as UMIDs
            // and are resolved again when the portal is loaded.
            using (IEnumerator<PortalBuilder.Model.IPortalProcess> processEnumerator = target.ProcessModel.ProcessCollection.GetEnumerator())
            {
                while (processEnumerator.MoveNext())
                {
                    PortalBuilder.Model.PortalProcess process = (PortalBuilder.Model.PortalProcess) processEnumerator.Current;
                    CPortalXMLWriter processWriter = null;
                    try
                    {
                        writer.WriteStartElement("Process");
                        writer.WriteAttributeString("UMID", process.UMID);
                        writer.WriteAttributeString("ModelName", process.ModelName);
                        string processRepository = service.GetPortalRepository(process);
                        processWriter = new CPortalXMLWriter(processRepository, Encoding.UTF8);
                        processWriter.Formatting = Formatting.Indented;
                        processWriter.WriteStartDocument();
                        new CPortalProcessSerializer().Serialize(processWriter, process);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // Ends the Process element before closing the file, whether or not the
                        // process serializer threw.
                        writer.WriteEndElement();
                        if (processWriter != null)
                        {
                            processWriter.Close();
                        }
                    }
                }
            }
            // Ends Processes, which was opened before the loop.
            writer.WriteEndElement();
            writer.WriteStartElement("Navigation");
            writer.WriteAttributeString("UMID", target.NavigationModel.UMID);
            writer.WriteAttributeString("ModelName", target.NavigationModel.ModelName);
            // Navigation is written like the other sections. Its index element is ended in the
            // finally block even if opening or writing the file fails.
            CPortalXMLWriter navigationWriter = null;
            try
            {
                string navigationRepository = service.GetPortalRepository(target.NavigationModel);
                navigationWriter = new CPortalXMLWriter(navigationRepository, Encoding.UTF8);
                navigationWriter.Formatting = Formatting.Indented;
                navigationWriter.WriteStartDocument();
                new CNavigationModelSerializer().Serialize(navigationWriter, target.NavigationModel);
            }
            finally
            {
                writer.WriteEndElement();
                if (navigationWriter != null)
                {
                    navigationWriter.Close();
                }
            }
            // Layout is the last section of the index; Deserialize also reads it last.
            writer.WriteStartElement("Layout");
            writer.WriteAttributeString("UMID", target.LayoutModel.UMID);
            writer.WriteAttributeString("ModelName", target.LayoutModel.ModelName);
            CPortalXMLWriter layoutWriter = null;
            try
            {
                string layoutRepository = service.GetPortalRepository(target.LayoutModel);
                layoutWriter = new CPortalXMLWriter(layoutRepository, Encoding.UTF8);
                layoutWriter.Formatting = Formatting.Indented;
                layoutWriter.WriteStartDocument();
                new CLayoutModelSerializer().Serialize(layoutWriter, target.LayoutModel);
            }
            finally
            {
                writer.WriteEndElement();
                if (layoutWriter != null)
                {
                    layoutWriter.Close();
                }
                layoutWriter = null;
            }
            // Closes the root wrapper opened by WriteStartBase at the top of the method.
            base.WriteEndBase(writer);
        }

        /// <summary>
        /// Writes a unit tree by recursion. Each unit writes Description, ID, Name and a PersonIDs
        /// list, then an OrganizationUnits element for its children. Every unit, even a leaf, gets
        /// that child element, which is empty when the unit has no children. An empty collection
        /// produces just an empty OrganizationUnits element.
        /// </summary>
        private void SerializeOrganizationUnits(PortalBuilder.Model.IOrganizationUnitCollection Units, CPortalXMLWriter orgWriter)
        {
            orgWriter.WriteStartElement("OrganizationUnits");
            try
            {
                foreach (PortalBuilder.Model.IOrganizationUnit unit in Units)
                {
                    base.WriteStartBase(orgWriter, unit);
                    base.WriteFullElement(orgWriter, "Description", unit.Description);
                    base.WriteFullElement(orgWriter, "ID", unit.ID);
                    base.WriteFullElement(orgWriter, "Name", unit.Name);
                    orgWriter.WriteStartElement("PersonIDs");
                    // Units store only the integer ids of their persons; the persons themselves
                    // are written once under Persons.
                    foreach (int personId in unit.PersonIds)
                    {
                        base.WriteFullElement(orgWriter, "PersonID", personId);
                    }
                    orgWriter.WriteEndElement();
                    // Nested units are written inside the current unit's wrapper before it is
                    // closed, so the XML nesting mirrors the tree.
                    this.SerializeOrganizationUnits(unit.Units, orgWriter);
                    base.WriteEndBase(orgWriter);
                }
            }
            catch (Exception exception)
            {
                // A failure is written to the debug output and thrown on, so the save fails.
                Debug.WriteLine(exception.ToString());
                throw;
            }
            finally
            {
                // The closing tag is always written, so the organization file keeps its structure
                // even after an error.
                orgWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the index forward, one section at a time, each guarded by ReadToFollowing. When
        /// ReadToFollowing finds nothing it leaves the reader at end of file, so a missing section
        /// also hides every section after it. The model must be a CPortal, or the cast throws.
        /// </summary>
        public override void Deserialize(XmlReader reader, PortalBuilder.Model.IBaseModel model)
        {
            PortalBuilder.Model.CPortal target = (PortalBuilder.Model.CPortal) model;
            // Consumes the root wrapper that Serialize opened with WriteStartBase.
            base.ReadStartBase(reader, model);
            PortalBuilder.PortalServices.IPortalRepositoryService service = (PortalBuilder.PortalServices.IPortalRepositoryService) PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalRepositoryService));
            if (reader.ReadToFollowing("Data"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                // UMID and ModelName are set before GetPortalRepository so the service can work
                // out the same path that was used when saving.
                target.DataModel.ModelName = modelName;
                target.DataModel.UMID = umid;
                string portalRepository = service.GetPortalRepository(target.DataModel);
                XmlReader dataReader = null;
                try
                {
                    // The data file is read with its own reader and closed in the finally block,
                    // whatever happens.
                    dataReader = this.CreateReader(portalRepository);
                    new CPortalDataModelSerializer().Deserialize(dataReader, target.DataModel);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
            if (reader.ReadToFollowing("Organization"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                target.OrganizationModel.ModelName = modelName;
                target.OrganizationModel.UMID = umid;
                string organizationRepository = service.GetPortalRepository(target.OrganizationModel);
                XmlReader orgReader = null;
                try
                {
                    XmlReader personReader;
                    orgReader = this.CreateReader(organizationRepository);
                    // The organization is read first, which moves the reader past it, so the
                    // searches for OrganizationUnits and Persons below start after it.
                    new COrganizationSerializer().Deserialize(orgReader, target.OrganizationModel.Organization);
                    // An empty OrganizationUnits element means no units, so the subtree read is
                    // skipped.
                    if (orgReader.ReadToFollowing("OrganizationUnits") && !orgReader.IsEmptyElement)
                    {
                        this.ReadOrganizationUnits(orgReader, target.OrganizationModel.OrganizationUnits, target.OrganizationModel.Organization);
                    }
                    if (orgReader.ReadToFollowing("Persons") && !orgReader.IsEmptyElement)
                    {
                        // ReadSubtree keeps the person loop inside the Persons element. Closing
                        // the subtree moves the organization reader to the end of Persons.
                        personReader = orgReader.ReadSubtree();
                        try
                        {
                            while (personReader.Read())
                            {
                                // Only elements named like the Person class start a new person;
                                // all other nodes in the subtree are passed over.
                                if ((personReader.NodeType == XmlNodeType.Element) && (personReader.Name == typeof(PortalBuilder.Model.Person).Name))
                                {
                                    PortalBuilder.Model.IPerson person = new PortalBuilder.Model.Person();
                                    base.ReadStartBase(personReader, person);
                                    // Each field is found by a forward search in the order
                                    // Serialize writes them. Reading a field's content leaves the
                                    // reader after its end tag, ready for the next search. Empty
                                    // field elements leave the property unchanged.
                                    if (personReader.ReadToFollowing("Address") && !personReader.IsEmptyElement)
                                    {
                                        person.Address = personReader.ReadElementContentAsString();
                                    }
                                    if (personReader.ReadToFollowing("Email") && !personReader.IsEmptyElement)
                                    {
                                        person.eMail = personReader.ReadElementContentAsString();
                                    }
                                    if (personReader.ReadToFollowing("FirstName") && !personReader.IsEmptyElement)
                                    {
                                        person.FirstName = personReader.ReadElementContentAsString();
                                    }
                                    if (personReader.ReadToFollowing("LastName") && !personReader.IsEmptyElement)
                                    {
                                        person.LastName = personReader.ReadElementContentAsString();
                                    }
                                    if (personReader.ReadToFollowing("Title") && !personReader.IsEmptyElement)
                                    {
                                        person.Title = personReader.ReadElementContentAsString();
                                    }
                                    if (personReader.ReadToFollowing("AccountID") && !personReader.IsEmptyElement)
                                    {
                                        // AccountID is parsed as an int; content that is not an
                                        // integer throws, and the load fails.
                                        person.UserAccountID = personReader.ReadElementContentAsInt();
                                    }
                                    // A person is added only after all its fields have been read.
                                    target.OrganizationModel.Persons.Add(person);
                                }
                            }
                        }
                        finally
                        {
                            if (personReader != null)
                            {
                                personReader.Close();
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (orgReader != null)
                    {
                        orgReader.Close();
                    }
                }
            }
            if (reader.ReadToFollowing("PageControlModel"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                target.PageControlModel.UMID = umid;
                target.PageControlModel.ModelName = modelName;
                // Each child element of Pages picks the page class by its name: Page, InsertPage,
                // PreviewPage or SelectPage. Elements with any other name are ignored.
                if (reader.ReadToFollowing("Pages"))
                {
                    XmlReader pagesReader = reader.ReadSubtree();
                    while (pagesReader.Read())
                    {
                        if (pagesReader.NodeType == XmlNodeType.Element)
                        {
                            if (pagesReader.Name == "Page")
                            {
                                XmlReader pageReader = null;
                                try
                                {
                                    // The page's own UMID and ModelName replace the outer
                                    // variables; the PageControlModel values were already stored
                                    // above.
                                    umid = pagesReader.GetAttribute("UMID");
                                    modelName = pagesReader.GetAttribute("ModelName");
                                    PortalBuilder.Model.PortalPage page = new PortalBuilder.Model.PortalPage();
                                    page.UMID = umid;
                                    page.ModelName = modelName;
                                    string pageRepository = service.GetPortalRepository(page);
                                    pageReader = this.CreateReader(pageRepository);
                                    // The page content comes from the page's own file, whose path
                                    // is resolved from the two attributes just set.
                                    new CPortalPageSerializer().Deserialize(pageReader, page);
                                    // Pages are added in the order they appear in the index. The
                                    // startup page, role pages, processes and navigation are all
                                    // resolved against this list later.
                                    target.PageControlModel.Pages.Add(page);
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    if (pageReader != null)
                                    {
                                        pageReader.Close();
                                    }
                                }
                            }
                            else if (pagesReader.Name == "InsertPage")
                            {
                                XmlReader pageReader = null;
                                try
                                {
                                    umid = pagesReader.GetAttribute("UMID");
                                    modelName = pagesReader.GetAttribute("ModelName");
                                    PortalBuilder.Model.PortalInsertPage page = new PortalBuilder.Model.PortalInsertPage();
                                    page.UMID = umid;
                                    page.ModelName = modelName;
                                    string pageRepository = service.GetPortalRepository(page);
                                    pageReader = this.CreateReader(pageRepository);
                                    new CPortalInsertPageSerializer().Deserialize(pageReader, page);
                                    target.PageControlModel.Pages.Add(page);
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    if (pageReader != null)
                                    {
                                        pageReader.Close();
                                    }
                                }
                            }
                            else if (pagesReader.Name == "PreviewPage")
                            {
                                XmlReader pageReader = null;
                                try
                                {
                                    umid = pagesReader.GetAttribute("UMID");
                                    modelName = pagesReader.GetAttribute("ModelName");
                                    PortalBuilder.Model.PortalPreviewPage page = new PortalBuilder.Model.PortalPreviewPage();
                                    page.UMID = umid;
                                    page.ModelName = modelName;
                                    string pageRepository = service.GetPortalRepository(page);
                                    pageReader = this.CreateReader(pageRepository);
                                    new CPortalPreviewPageSerializer().Deserialize(pageReader, page);
                                    target.PageControlModel.Pages.Add(page);
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    if (pageReader != null)
                                    {
                                        pageReader.Close();
                                    }
                                }
                            }
                            else if (pagesReader.Name == "SelectPage")
                            {
                                XmlReader pageReader = null;
                                try
                                {
                                    umid = pagesReader.GetAttribute("UMID");
                                    modelName = pagesReader.GetAttribute("ModelName");
                                    PortalBuilder.Model.PortalSelectPage page = new PortalBuilder.Model.PortalSelectPage();
                                    page.UMID = umid;
                                    page.ModelName = modelName;
                                    string pageRepository = service.GetPortalRepository(page);
                                    pageReader = this.CreateReader(pageRepository);
                                    new CPortalSelectPageSerializer().Deserialize(pageReader, page);
                                    target.PageControlModel.Pages.Add(page);
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    if (pageReader != null)
                                    {
                                        pageReader.Close();
                                    }
                                }
                            }
                        }
                    }
                    // Closing the Pages subtree moves the main reader to the end of Pages, so the
                    // search for PortalStartupPage starts after it.
                    pagesReader.Close();
                }
                if (reader.ReadToFollowing("PortalStartupPage") && !reader.IsEmptyElement)
                {
                    string startupPageUMID = reader.ReadElementContentAsString();
                    // The startup UMID is resolved against the pages just loaded; an unknown UMID
                    // gives a null startup page.
                    target.PageControlModel.PortalStartupPage = this.GetPage(startupPageUMID, target.PageControlModel);
                }
                if (reader.ReadToFollowing("RoleStartupPages") && !reader.IsEmptyElement)
                {
                    XmlReader roleReader = reader.ReadSubtree();
                    while (roleReader.Read())
                    {
                        if (roleReader.Name == "RoleStartupPage")
                        {
                            // -1 marks a role that was not read. An entry is added only when both
                            // a role and a matching page were found. For example,
                            // <Role>2</Role><Page>X</Page> with no loaded page "X" adds nothing. A
                            // repeated role key makes Dictionary.Add throw.
                            int role = -1;
                            PortalBuilder.Model.PortalPage startupPage = null;
                            if (roleReader.ReadToFollowing("Role") && !roleReader.IsEmptyElement)
                            {
                                role = roleReader.ReadElementContentAsInt();
                            }
                            if (roleReader.ReadToFollowing("Page") && !roleReader.IsEmptyElement)
                            {
                                string pageUMID = roleReader.ReadElementContentAsString();
                                startupPage = this.GetPage(pageUMID, target.PageControlModel);
                            }
                            if ((role != -1) && (startupPage != null))
                            {
                                target.PageControlModel.RoleStartupPage.Add(role, startupPage);
                            }
                        }
                    }
                }
            }
            if (reader.ReadToFollowing("Processes"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                target.ProcessModel.UMID = umid;
                target.ProcessModel.ModelName = modelName;
                // Processes are loaded in two passes. The first reads each process file and keeps
                // its serializer, which holds the node UMIDs found in that file. The second pass
                // uses those UMIDs to link nodes once every process is loaded.
                XmlReader processesReader = reader.ReadSubtree();
                // Kept parallel to ProcessCollection. The serializer at index i belongs to the
                // process added at the same step, so the second pass expects the collection to
                // hold just these processes, in this order.
                ArrayList processSerializers = new ArrayList();
                try
                {
                    while (processesReader.Read())
                    {
                        if (processesReader.NodeType == XmlNodeType.Element)
                        {
                            if (processesReader.Name == "Process")
                            {
                                XmlReader processReader = null;
                                umid = processesReader.GetAttribute("UMID");
                                modelName = processesReader.GetAttribute("ModelName");
                                CPortalProcessSerializer processSerializer = new CPortalProcessSerializer();
                                // The process serializer is given the pages loaded earlier, which
                                // is why pages are read before processes.
                                processSerializer.Pages = target.PageControlModel.Pages;
                                PortalBuilder.Model.PortalProcess process = new PortalBuilder.Model.PortalProcess();
                                process.UMID = umid;
                                process.ModelName = modelName;
                                string processRepository = service.GetPortalRepository(process);
                                try
                                {
                                    processReader = this.CreateReader(processRepository);
                                    processSerializer.Deserialize(processReader, process);
                                }
                                finally
                                {
                                    if (processReader != null)
                                    {
                                        processReader.Close();
                                    }
                                }
                                // The process is added only after its file has been read and the
                                // reader closed, together with its serializer, so both lists keep
                                // the same length.
                                target.ProcessModel.ProcessCollection.Add(process);
                                processSerializers.Add(processSerializer);
                            }
                            continue;
                        }
                    }
                }
                finally
                {
                    if (processesReader != null)
                    {
                        processesReader.Close();
                    }
                }
                try
                {
                    // Second pass. For process i, CurrentNode and StartNode are looked up by UMID
                    // among that process's own nodes. Node j and transition k are matched by
                    // position to NodeSerializers[j] and TransitionSerializers[k]. For example,
                    // process 0, node 2, transition 1 gets as its StartNode whichever node has the
                    // UMID stored in that transition serializer.
                    int processIndex = 0;
                    while (processIndex < processSerializers.Count)
                    {
                        string startNodeUMID;
                        CPortalProcessSerializer serializer = (CPortalProcessSerializer) processSerializers[processIndex];
                        CProcessNodeSerializer nodeSerializer = null;
                        CNodeTransitionSerializer transitionSerializer = null;
                        startNodeUMID = serializer.StartNodeUMID;
                        string currentNodeUMID = serializer.CurrentNodeUMID;
                        // GetNode gives null when no node has the stored UMID, so an unmatched
                        // reference leaves the link null instead of failing.
                        target.ProcessModel.ProcessCollection[processIndex].CurrentNode = this.GetNode(currentNodeUMID, target.ProcessModel.ProcessCollection[processIndex].Nodes);
                        target.ProcessModel.ProcessCollection[processIndex].StartNode = this.GetNode(startNodeUMID, target.ProcessModel.ProcessCollection[processIndex].Nodes);
                        for (int nodeIndex = 0; nodeIndex < serializer.NodeSerializers.Count; nodeIndex++)
                        {
                            nodeSerializer = (CProcessNodeSerializer) serializer.NodeSerializers[nodeIndex];
                            for (int transitionIndex = 0; transitionIndex < nodeSerializer.TransitionSerializers.Count; transitionIndex++)
                            {
                                transitionSerializer = (CNodeTransitionSerializer) nodeSerializer.TransitionSerializers[transitionIndex];
                                target.ProcessModel.ProcessCollection[processIndex].Nodes[nodeIndex].TransitionCollection[transitionIndex].StartNode = this.GetNode(transitionSerializer.StartNodeUMID, target.ProcessModel.ProcessCollection[processIndex].Nodes);
                                target.ProcessModel.ProcessCollection[processIndex].Nodes[nodeIndex].TransitionCollection[transitionIndex].EndNode = this.GetNode(transitionSerializer.EndNodeUMID, target.ProcessModel.ProcessCollection[processIndex].Nodes);
                            }
                        }
                        processIndex++;
                    }
                }
                catch (Exception exception)
                {
                    Debug.WriteLine(exception.ToString());
                }
            }
            if (reader.ReadToFollowing("Navigation"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                target.NavigationModel.UMID = umid;
                target.NavigationModel.ModelName = modelName;
                string navigationRepository = service.GetPortalRepository(target.NavigationModel);
                XmlReader navigationReader = null;
                try
                {
                    navigationReader = this.CreateReader(navigationRepository);
                    CNavigationModelSerializer navigationSerializer = new CNavigationModelSerializer();
                    // Navigation is given the loaded pages, so it must be read after
                    // PageControlModel.
                    navigationSerializer.Pages = target.PageControlModel.Pages;
                    navigationSerializer.Deserialize(navigationReader, target.NavigationModel);
                }
                finally
                {
                    if (navigationReader != null)
                    {
                        navigationReader.Close();
                    }
                }
            }
            // Layout is the last section and the last file to be read.
            if (reader.ReadToFollowing("Layout"))
            {
                string umid = reader.GetAttribute("UMID");
                string modelName = reader.GetAttribute("ModelName");
                target.LayoutModel.UMID = umid;
                target.LayoutModel.ModelName = modelName;
                string layoutRepository = service.GetPortalRepository(target.LayoutModel);
                XmlReader layoutReader = null;
                try
                {
                    layoutReader = this.CreateReader(layoutRepository);
                    CLayoutModelSerializer layoutSerializer = new CLayoutModelSerializer();
                    layoutSerializer.Deserialize(layoutReader, target.LayoutModel);
                }
                finally
                {
                    if (layoutReader != null)
                    {
                        layoutReader.Close();
                    }
                    layoutReader = null;
                }
            }
        }

        /// <summary>
        /// Opens an XmlTextReader on the given path. Setting XmlResolver to null stops the reader
        /// from resolving external resources such as external DTDs or entities. The caller owns the
        /// reader and closes it.
        /// </summary>
        private XmlTextReader CreateReader(string path)
        {
            XmlTextReader textReader = new XmlTextReader(path);
            textReader.XmlResolver = null;
            return textReader;
        }

        /// <summary>
        /// Reads the children of the OrganizationUnits element at the reader's current position.
        /// Each element named like the OrganizationUnit class becomes a unit: its Description, ID,
        /// Name and person ids are read, then its nested OrganizationUnits are read by recursion.
        /// Each unit is linked to the organization and added to the given collection.
        /// </summary>
        private void ReadOrganizationUnits(XmlReader orgReader, PortalBuilder.Model.IOrganizationUnitCollection OrganizationUnits, PortalBuilder.Model.IOrganization Organization)
        {
            XmlReader reader = orgReader.ReadSubtree();
            try
            {
                while (reader.Read())
                {
                    // Matching on the class name keeps field elements and nested wrappers from
                    // being taken as units.
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == typeof(PortalBuilder.Model.OrganizationUnit).Name))
                    {
                        PortalBuilder.Model.IOrganizationUnit unit = new PortalBuilder.Model.OrganizationUnit();
                        base.ReadStartBase(reader, unit);
                        if (reader.ReadToFollowing("Description") && !reader.IsEmptyElement)
                        {
                            unit.Description = reader.ReadElementContentAsString();
                        }
                        if (reader.ReadToFollowing("ID") && !reader.IsEmptyElement)
                        {
                            unit.ID = reader.ReadElementContentAsString();
                        }
                        if (reader.ReadToFollowing("Name") && !reader.IsEmptyElement)
                        {
                            unit.Name = reader.ReadElementContentAsString();
                        }
                        // The PersonIDs subtree keeps the id loop inside that element; empty
                        // PersonID elements are skipped.
                        if (reader.ReadToFollowing("PersonIDs"))
                        {
                            XmlReader personIdReader = reader.ReadSubtree();
                            while (personIdReader.Read())
                            {
                                if (((personIdReader.NodeType == XmlNodeType.Element) && (personIdReader.Name == "PersonID")) && !personIdReader.IsEmptyElement)
                                {
                                    // Each id is parsed as an int; a value that is not an integer
                                    // throws and ends this call through the catch below.
                                    int personId = personIdReader.ReadElementContentAsInt();
                                    unit.PersonIds.Add(personId);
                                }
                            }
                            // Closing the subtree moves the reader past PersonIDs, so the search
                            // for the nested OrganizationUnits starts after it.
                            personIdReader.Close();
                        }
                        if (reader.ReadToFollowing("OrganizationUnits"))
                        {
                            this.ReadOrganizationUnits(orgReader, unit.Units, Organization);
                        }
                        // The unit is given its organization before it is added to the collection.
                        unit.Organization = Organization;
                        OrganizationUnits.Add(unit);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are written to the debug output and not thrown on, so units read before
                // the failure stay in the collection and loading continues.
                Debug.WriteLine(exception.ToString());
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Returns a new CPortal, the model type this serializer handles.
        /// </summary>
        public override PortalBuilder.Model.IBaseModel CreateInstance()
        {
            return new PortalBuilder.Model.CPortal();
        }

        /// <summary>
        /// Linear search of a process's nodes for the first one whose UMID equals the given string,
        /// using ordinal, case-sensitive string equality. Returns null when the collection is null
        /// or nothing matches. Each node is cast to ProcessNode.
        /// </summary>
        private PortalBuilder.Model.IProcessNode GetNode(string UMID, PortalBuilder.Model.IProcessNodeCollection Nodes)
        {
            if (Nodes == null)
            {
                return null;
            }
            PortalBuilder.Model.IProcessNode node = null;
            using (IEnumerator<PortalBuilder.Model.IProcessNode> enumerator = Nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PortalBuilder.Model.ProcessNode current = (PortalBuilder.Model.ProcessNode) enumerator.Current;
                    if (current.UMID == UMID)
                    {
                        node = current;
                        break;
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// Linear search for the first page with the given UMID, using ordinal string equality;
        /// returns null when none matches. Each page is cast to PortalPage, and the collection is
        /// not checked for null.
        /// </summary>
        private PortalBuilder.Model.PortalPage GetPage(string UMID, PortalBuilder.Model.PortalPageControlModel PageControlModel)
        {
            using (IEnumerator<PortalBuilder.Model.IPortalPage> enumerator = PageControlModel.Pages.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PortalBuilder.Model.PortalPage current = (PortalBuilder.Model.PortalPage) enumerator.Current;
                    if (current.UMID == UMID)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
    }
}
