/*
 * Finds, parses and loads add-ins. PortalAddingManager exposes a single, lazily created
 * DefaultPortalAddinManager. ReadAddins searches AddinPath recursively for files with the add-in
 * extension, skipping listed directory names, and parses each XML descriptor into a PixelAddin
 * with runtime and required assembly paths. BuildAddins then loads the required assemblies into a
 * static cache and loads each runtime assembly, calling BildItems on its AddinAttribute entries.
 * An AssemblyResolve handler serves later lookups from that cache and falls back to a DLL in
 * AddinPath. Callers set AddinPath and SkipDirectories first, then call ReadAddins, then
 * BuildAddins.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Reflection;

using System.Collections.Generic;





namespace PortalBuilder.Base
{
	/// <summary>
	/// Summary description for PortalAddingManager.
	/// </summary>
	public class PortalAddingManager
	{
        private PortalAddingManager()
		{
        }
    
        public static IPortalAddinManager Manager
        {
            get
            {
                // The check, the lock and the second check together ensure only one manager is
                // created even on concurrent first access. This matters because the constructor
                // subscribes to domain-wide events.
                if (m_AddinManager == null)
                {
                    lock (lockObj)
                    {
                        if (m_AddinManager == null)
                            m_AddinManager = new DefaultPortalAddinManager();
                    }
                }
                return m_AddinManager;
            }
        }
        static private IPortalAddinManager m_AddinManager = null;
        static object lockObj = new object();
	}

	internal class DefaultPortalAddinManager:IPortalAddinManager
	{
        #region Public memebers

        /// <summary>
        /// Stored without a dot; ReadAddins turns it into a mask such as "*.pbaddin".
        /// </summary>
        private string  m_AddingExtension = "pbaddin";
		private string  m_AddinPath = "";
		private ArrayList m_Addins = new ArrayList();
        /// <summary>
        /// Compared with a directory's own name, not its full path, at every depth of the search.
        /// </summary>
        private List<string> m_SkipDirectories = new List<string>();
		#endregion

		public DefaultPortalAddinManager()
		{
			// Defaults to the application base directory; AddinPath can change it before
			// ReadAddins runs.
			m_AddinPath = AppDomain.CurrentDomain.BaseDirectory;
			AppDomain.CurrentDomain.AssemblyResolve +=new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
        }

		#region Public Methods
#region IPortalAddinManager Members
		public string AddinExtension
		{
			get
			{
				return m_AddingExtension;
			}
			set
			{
				m_AddingExtension = value;
			}
		}

		public string AddinPath
		{
			get
			{
				return m_AddinPath;
			}
			set
			{
				m_AddinPath = value;
			}
		}


		public ArrayList Addins
		{
			get
			{
				return m_Addins;
			}
		}

        public List<string> SkipDirectories
        {
            get { return m_SkipDirectories; }
        }
        
        

        public void ReadAddins()
		{
			SendMessage(string.Format("Redaing addins...",""));
			
			// A missing folder loads nothing and raises no error.
			if(Directory.Exists(m_AddinPath))
			{
				SendMessage(string.Format("Searching for addin files."));
				string addinExt = "*." + m_AddingExtension;
				StringCollection addinsFiules = new StringCollection();
				// search for addin files
				SearchDirectory(m_AddinPath,addinExt,addinsFiules,true);

				PixelAddin addin;
				foreach(string addinFile  in addinsFiules )
				{
                    SendMessage(string.Format("Loading addin: {0}.",Path.GetFileName(addinFile)));
					
					// An invalid descriptor throws here and ends the whole scan.
					addin = LoadAddinFromXml(addinFile);
					if(addin!=null)
					{
						m_Addins.Add(addin);
						// sort addins
						m_Addins.Sort();
					}
				}
			}
		}



		public void BuildAddins()
		{
			// we maximu have 3 times errors on build items
            int maxBuildErrors = 2;
            System.Collections.ArrayList fails = new ArrayList(Addins);
			
			for( ; maxBuildErrors>=0; maxBuildErrors--)
			{
				ArrayList tmpFails = new ArrayList(fails);
				fails.Clear();
				// Add-ins are built in list order. The first exception is rethrown wrapped with
				// the add-in's name, which stops the build.
				foreach(PixelAddin addin in tmpFails)
				{
					try
					{
						SendMessage(string.Format("Building addin: {0}.",addin.Name));
                        // Required assemblies are cached before the runtime assemblies load, so
                        // references from runtime code can resolve through the cache.
                        BuildRequires(addin);
						BuildRuntime(addin);
					}
					catch(Exception exc)
					{
						throw new Exception(string.Format("Error loading addin:{0}\nError:\n{1}",addin.Name,exc.ToString() ));
					}
				}
			}
		}
		#endregion
		#endregion

        /// <summary>
        /// Load Assembli libraries
        /// </summary>
        /// <param name="pAddin"></param>
        private void BuildRequires(PixelAddin pAddin)
        {
            try
            {

                // build libraries  
                foreach (string lib in pAddin.Requires.RequiresAssemblies)
                {
                    // The cache key is the file name without extension; for example, "Lib.dll"
                    // becomes "Lib", the simple name that resolution looks up. A missing required
                    // file is skipped silently.
                    string asmName = Path.GetFileNameWithoutExtension(lib);
                    if (File.Exists(lib))
                    {
                        // scan assembly
                        Assembly asm = Assembly.LoadFile(lib);
                        m_RuntimeAssemblies.Add(asmName, asm);

                        System.Diagnostics.Debug.WriteLine(string.Format("Load assembly: {0}", asm.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loade Runtime Libraries
        /// </summary>
        /// <param name="pAddin"></param>
        private void BuildRuntime(PixelAddin pAddin)
        {
            try
            {
                // build libraries  
                foreach (string lib in pAddin.Runtime.RuntimeAssemblies)
                {

                    // Unlike required assemblies, a missing runtime assembly is an error, and
                    // BuildAddins wraps it.
                    if (!File.Exists(lib))
                    {
                        throw new FileNotFoundException(lib);
                    }

                    // load assembli
                    Assembly asm = Assembly.LoadFile(lib);
                    System.Reflection.AssemblyName asmName = System.Reflection.AssemblyName.GetAssemblyName(lib);
                    System.AppDomain.CurrentDomain.Load(asmName);
				
                    // Each AddinAttribute on the assembly gets BildItems called once.
                    if (IsAddinAssembly(asm))
                    {
                        AddinAttribute[] attrs = (AddinAttribute[])asm.GetCustomAttributes(typeof(AddinAttribute), true);
                        if (attrs != null)
                        {
                            foreach (AddinAttribute attr in attrs)
                                attr.BildItems();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
		
        #region Event for Sending Build Messages
        public event SendMessageEventHandler OnSendMessage;

        /// <summary>
        /// Calls each subscriber separately and discards its exceptions, so one failing listener
        /// cannot stop the others or the loading that sent the message.
        /// </summary>
        public void SendMessage(string msg)
        {
			if(OnSendMessage != null)
			{
				Delegate[] subscribers = OnSendMessage.GetInvocationList();
				if(subscribers == null)
					return;

				System.Collections.IEnumerator en = subscribers.GetEnumerator();
				while (en.MoveNext())
				{
					try
					{
                        SendMessageEventHandler subscriber = en.Current as SendMessageEventHandler;
						subscriber(msg);
					}
					catch
					{
					}
				}
			}
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Returns null only when the file does not exist. The root "AddIn" must carry Name,
        /// Author, Version and Description attributes; if any is absent, SelectSingleNode yields
        /// null and the method throws "Invalid addin file!". Child elements other than Runtime and
        /// Requires are ignored.
        /// </summary>
        private PixelAddin LoadAddinFromXml(string addinFile)
        {
            PixelAddin pAddin = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                if (!File.Exists(addinFile))
                    return null;

                pAddin = new PixelAddin();

                try
                {
                    xmlDoc.Load(addinFile);
                    // load addin information
                    pAddin.Name = xmlDoc.SelectSingleNode("AddIn/@Name").Value;
                    pAddin.Author = xmlDoc.SelectSingleNode("AddIn/@Author").Value;
                    pAddin.Version = xmlDoc.SelectSingleNode("AddIn/@Version").Value;
                    pAddin.Description = xmlDoc.SelectSingleNode("AddIn/@Description").Value;
                    pAddin.FilePath = addinFile;
                }
                catch
                {
                    throw new Exception("Invalid addin file!\n"+addinFile);
                }

                XmlElement el;

                foreach (object child in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (!(child is XmlElement)) continue;

                    el = (XmlElement)child;
                    switch (el.Name)
                    {
                        case "Runtime":
                            // Runtime assembly paths are resolved against the descriptor's own
                            // directory.
                            AddRuntimeLibraries(pAddin, Path.GetDirectoryName(addinFile), el);
                            break;
                        case "Requires":
                            AddRequires(pAddin, el);
                            break;
                        default:
                            continue;
                    }
                }

            }
            catch (Exception e)
            {
                pAddin = null;
                throw e;
            }
            finally
            {
                xmlDoc = null;
            }

            return pAddin;
        }
        /// <summary>
        /// Every child element needs an "assembly" attribute, which is joined to the descriptor
        /// directory. For example, folder C:\Addins\Foo and "Foo.dll" give C:\Addins\Foo\Foo.dll.
        /// An attribute holding a rooted path is used as it is.
        /// </summary>
        private void AddRuntimeLibraries(PixelAddin pAddin, string path, XmlElement el)
        {
            foreach (object child in el.ChildNodes)
            {
                if (!(child is XmlElement)) continue;
                XmlElement childEl = (XmlElement)child;

                if (childEl.Attributes["assembly"] == null)
                {
                    throw new Exception("One import node has no assembly attribute defined.");
                }

                // build filename	
                string fileName = childEl.Attributes["assembly"].InnerText;

                // add assembli 
                pAddin.Runtime.RuntimeAssemblies.Add(Path.Combine(path, fileName));
            }
        }
        private bool IsAddinAssembly(Assembly asm)
        {
            return Attribute.IsDefined(asm, typeof(AddinAttribute), true);
        }
        /// <summary>
        /// Depth-first search. An error in a nested directory is wrapped again at each level on the
        /// way up, naming every directory passed through.
        /// </summary>
        private void SearchDirectory(string directory,string filemask,StringCollection collection,bool searchSubdirectories)
		{
			try
			{
				string[] files = System.IO.Directory.GetFiles(directory,filemask);
				foreach(string element in files)
				{
					collection.Add(element);
				}
				if(searchSubdirectories)
				{
                    string[] dirs = System.IO.Directory.GetDirectories(directory);
					foreach(string dir in dirs)
					{
						string dirName = System.IO.Path.GetFileName(dir);
                        if (m_SkipDirectories.Contains(dirName)) continue;
						SearchDirectory(dir,filemask,collection,searchSubdirectories);
					}
				}
			}
			catch(Exception exc)
			{
				throw new Exception("Can't access directory " + directory + " reason:\n" + exc.ToString() );
			}
		}
		/// <summary>
		/// Only "Assemblies" children are read; other elements under Requires are ignored.
		/// </summary>
		private void AddRequires(PixelAddin pAddin,XmlElement el)
		{
			foreach(object  child in el.ChildNodes )
			{
				if(!(child is XmlElement)) continue;

				XmlElement childEl = (XmlElement)child;
				switch(childEl.Name)
				{
					case "Assemblies":
						AddRequiresAssemblies(pAddin,childEl);
						break;
					default:
						continue;
				}

			}
		}
		private void AddRequiresAssemblies(PixelAddin pAddin,XmlElement el)
		{
			foreach(object child in el.ChildNodes)
			{
				if(!(child is XmlElement)) continue;
				XmlElement childEl = (XmlElement)child;
				if(childEl.Attributes["assembly"] == null)
				{
					throw new Exception("One import node has no assembly attribute defined.");
				}

				// build filename	
				string fileName = childEl.Attributes["assembly"].InnerText;
				// Required assembly paths use the descriptor's directory too, taken here from
				// FilePath.
				string path = Path.GetDirectoryName(pAddin.FilePath);
				
				pAddin.Requires.RequiresAssemblies.Add(Path.Combine(path, fileName));
			}
		}
		#endregion

        #region Static Methods

        /// <summary>
        /// Adds ".dll" unless the name already ends with it, in any case. It looks only directly in
        /// addinPath and returns null when the file is absent; for example, "Foo" gives
        /// addinPath\Foo.dll.
        /// </summary>
        static private Assembly LoadAssembly(string asmName, string addinPath)
		{
			Assembly ret = null;
			try
			{
                if (!asmName.ToLower().EndsWith(".dll"))
                    asmName += ".dll";
                string filePath = Path.Combine(addinPath, asmName);
				if (File.Exists(filePath))
					ret =  Assembly.LoadFile(filePath);
			}
			catch(Exception exc)
			{
				throw exc;
			}
			return ret;
		}
        #endregion

        #region Events for owner domain
		/// <summary>
		/// This methods is excuted first, trying to resolve all assemblie
		/// when fails trinyng to load it from Addin path.
		/// If fails raising the event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		static private Assembly CurrentDomain_AssemblyResolve(object sender,ResolveEventArgs args)
		{
			// The cache is tried first by simple name; for example, a request for "Foo,
			// Culture=neutral" looks up "Foo".
			Assembly asm = m_RuntimeAssemblies.ResolveAssembly(args);
			if(asm == null)
			{
				// Requests for satellite resource assemblies are never resolved here, so they fall
				// through to the runtime's usual failure handling.
				if(args.Name.IndexOf(".resources,") < 0)
				{
					// can't find assembly in the cache
                    // try to find it in the AddinPath
                    string asmName = args.Name.Split(',')[0];
                    // try to load
                    asm = LoadAssembly(asmName, PortalAddingManager.Manager.AddinPath);
                    // A DLL found on disk is cached, so the next request for the same name is
                    // answered from memory.
                    if (asm != null)
                        m_RuntimeAssemblies.Add(asmName, asm);
                }
			}
			return asm;
		}
        #endregion

        #region CurrentDomain Events
        /// <summary>
        /// Static so that the static resolve handler and the instance build methods share one
        /// cache.
        /// </summary>
        static RuntimeAssembliesCollection m_RuntimeAssemblies = new RuntimeAssembliesCollection();
        /// <summary>
        /// Because a handler is attached, Windows Forms sends unhandled UI-thread exceptions here
        /// instead of showing its default dialog, and this empty body drops them.
        /// </summary>
        static private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
        }
        #endregion


    }

    /// <summary>
    /// Maps simple assembly names to loaded assemblies. The first assembly added under a name is
    /// kept, and later ones with the same name are ignored.
    /// </summary>
    internal class RuntimeAssembliesCollection
    {
        private Hashtable m_Assemblies = new Hashtable();
       
        public RuntimeAssembliesCollection()
        {
        }

        public void Add(string asmName, Assembly asm)
        {
            if (!m_Assemblies.ContainsKey(asmName))
                m_Assemblies.Add(asmName, asm);
            
        }

        public Assembly this[string asmName]
        {
            get
            {
                // A name that is not present yields null, which the resolver treats as not found.
                return m_Assemblies[asmName] as Assembly;
            }
        }


        /// <summary>
        /// Uses the same rules as the static handler: resource assemblies return null, and other
        /// names are looked up by the text before the first comma.
        /// </summary>
        public Assembly ResolveAssembly(ResolveEventArgs args)
        {
            // try to find the location of the asm
            // into the cached refferences
            if (args.Name.IndexOf(".resources,") < 0)
                return this[args.Name.Split(',')[0]];
            else
                return null;
        }

    }
}
