using System;
using System.IO;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PortalBuilder.PortalServices
{
	public class PortalRepositoryService : AbstractService, IPortalRepositoryService
	{
		public PortalRepositoryService()
		{
			m_Name = "PortalRepositoryService";
		}
		
		#region IPortalRepositoryService Members

		private string			m_PortalDirectory=string.Empty;
		private string			m_PortalFile=null;
		private bool			m_Serialize=false;
		private PortalDescriptor	m_PortalDescriptor = null;
		private string			m_DescriptorFile = string.Empty;

		private void SetPortalDirectory(string PortalDirectory)
		{
			m_PortalDirectory = PortalDirectory;
			if(!Directory.Exists(m_PortalDirectory))
				Directory.CreateDirectory(m_PortalDirectory);
		}

		/// <summary>
		/// With Serialize true, prepares a fresh folder named after the descriptor file to write
		/// into. For example, C:\p\site.xml uses C:\p\site. Only the seven typed subfolders and the
		/// top-level files are cleared; other subfolders are kept. With Serialize false, the portal
		/// folder is taken from the portal file path stored in the descriptor, relative to the
		/// descriptor's folder.
		/// </summary>
		public void SetPortalDescriptor(PortalBuilder.Model.PortalDescriptor Descriptor, string DescriptorFile,bool Serialize)
		{
			if(Serialize == true)
			{
				m_Serialize = true;
				FileInfo descriptorF = new FileInfo(DescriptorFile);
				string directoryName = descriptorF.DirectoryName;
				// Strips the extension, e.g. "site.xml" gives "site".
				string fileName = descriptorF.Name.Substring(0,descriptorF.Name.IndexOf(descriptorF.Extension));
				directoryName = directoryName + "\\" + fileName;
				if(Directory.Exists(directoryName))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
					DirectoryInfo[] directories = directoryInfo.GetDirectories();
					foreach(DirectoryInfo directory in directories)
					{
						if (directory.FullName == directoryName + @"\Organization")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Accounts")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Data")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Pages")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Processes")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Navigation")
						{
							directory.Delete(true);
						}
						else if (directory.FullName == directoryName + @"\Layout")
						{
							directory.Delete(true);
						}
					}
					FileInfo[] files = directoryInfo.GetFiles();
					foreach(FileInfo file in files)
					{
						File.Delete(file.FullName);
					}
					
				}
				SetPortalDirectory(directoryName);
				// Stored relative to the descriptor folder, e.g. "site\<UMID>.xml". The else
				// branch rebuilds the absolute path from this value.
				Descriptor.PortalFile = fileName + "\\" + Descriptor.Portal.UMID + ".xml";
				m_PortalFile = directoryName + "\\" + Descriptor.Portal.UMID + ".xml";
			}
			else
			{
				m_Serialize = false;
				FileInfo descriptorF = new FileInfo(DescriptorFile);
				FileInfo portalFile = new FileInfo(descriptorF.DirectoryName + "\\" + Descriptor.PortalFile);
				m_PortalFile = portalFile.FullName;
				SetPortalDirectory(portalFile.DirectoryName);
			}
			this.m_PortalDescriptor = Descriptor;
			this.m_DescriptorFile = DescriptorFile;
		}
		
		/// <summary>
		/// Stages a backup in a Temp subfolder: the seven typed subfolders and the top-level files
		/// are copied, and other subfolders are skipped. Temp is created first, so the folder
		/// always exists after this call, even when the portal folder did not.
		/// </summary>
		public void StartSerialization(string DescriptorFile)
		{
			FileInfo descriptorF = new FileInfo(DescriptorFile);
			string directoryName = descriptorF.DirectoryName;
			string fileName = descriptorF.Name.Substring(0,descriptorF.Name.IndexOf(descriptorF.Extension));
			directoryName = directoryName + "\\" + fileName;
			string temporaryDirectory = directoryName + @"\Temp";
			if(!Directory.Exists(temporaryDirectory))
				Directory.CreateDirectory(temporaryDirectory);
			if(Directory.Exists(directoryName))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				foreach(DirectoryInfo directory in directories)
				{
					if (directory.FullName == directoryName + @"\Organization")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Organization");
					}
					else if (directory.FullName == directoryName + @"\Accounts")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Accounts");
					}
					else if (directory.FullName == directoryName + @"\Data")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Data");
					}
					else if (directory.FullName == directoryName + @"\Pages")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Pages");
					}
					else if (directory.FullName == directoryName + @"\Processes")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Processes");
					}
					else if (directory.FullName == directoryName + @"\Navigation")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Navigation");
					}
					else if (directory.FullName == directoryName + @"\Layout")
					{
						CopyWholeDirectory(directory.FullName,temporaryDirectory + @"\Layout");
					}
				}
				FileInfo[] files = directoryInfo.GetFiles();
				foreach(FileInfo file in files)
				{
					File.Copy(file.FullName,temporaryDirectory + @"\" + file.Name,true);
				}
			}
		}

		/// <summary>
		/// On success the staged Temp copy is discarded. On failure, everything staged in Temp is
		/// copied back over the portal folder, overwriting same-named files, and then Temp is
		/// removed. Files written since staging that Temp does not hold are kept.
		/// </summary>
		public void EndSerialization(string DescriptorFile, bool Success)
		{
			FileInfo descriptorF = new FileInfo(DescriptorFile);
			string directoryName = descriptorF.DirectoryName;
			string fileName = descriptorF.Name.Substring(0,descriptorF.Name.IndexOf(descriptorF.Extension));
			directoryName = directoryName + "\\" + fileName;
			string temporaryDirectory = directoryName + @"\Temp";
			if(Success)
			{
				if(Directory.Exists(temporaryDirectory))
				{
					Directory.Delete(temporaryDirectory,true);
				}
			}
			else
			{
				// Nothing is copied back unless both folders exist.
				if(Directory.Exists(temporaryDirectory) && Directory.Exists(directoryName))
				{
					DirectoryInfo temporaryDirectoryInfo = new DirectoryInfo(temporaryDirectory);
					DirectoryInfo[] directories = temporaryDirectoryInfo.GetDirectories();
					foreach(DirectoryInfo directory in directories)
					{
						CopyWholeDirectory(directory.FullName,directoryName + @"\" + directory.Name);
						// Each staged subfolder is removed once it is copied, and Temp itself is
						// removed afterwards.
						directory.Delete(true);
					}
					FileInfo[] files = temporaryDirectoryInfo.GetFiles();
					foreach(FileInfo file in files)
					{
						File.Copy(file.FullName,directoryName + @"\" + file.Name,true);
					}
					temporaryDirectoryInfo.Delete(true);
				}
			}
		}
		
		/// <summary>
		/// Maps a model to its XML file path: &lt;portal dir&gt;\&lt;typed
		/// folder&gt;\&lt;UMID&gt;.xml. The typed folder is created on demand. This requires
		/// SetPortalDescriptor to have run first, and an unknown model type throws
		/// ArgumentException.
		/// </summary>
		public string GetPortalRepository(IBaseModel Model)
		{
			string directory;
			if(this.m_PortalDirectory == string.Empty)
				throw new InvalidOperationException();
			directory = this.m_PortalDirectory;
			if(!Directory.Exists(directory))
				Directory.CreateDirectory(directory);
			if(Model is CPortal)
			{
				// A portal that is not being serialized keeps the file path read from its
				// descriptor rather than one built from its UMID.
				if(m_Serialize == true)
					directory = directory + @"\" + Model.UMID + ".xml";
				else
					directory = m_PortalFile;
			}
			else if(Model is PortalOrganizationModel)
			{
				directory = directory + @"\Organization";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is UserAccount)
			{
				directory = directory + @"\Accounts";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is PortalDataModel)
			{
				directory = directory + @"\Data";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is PortalPage)
			{
				directory = directory + @"\Pages";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is PortalProcess)
			{
				directory = directory + @"\Processes";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is NavigationModel)
			{
				directory = directory + @"\Navigation";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else if(Model is PortalLayout)
			{
				directory = directory + @"\Layout";
				if(!Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				directory = directory + @"\" + Model.UMID + ".xml";
			}
			else
			{
				throw new ArgumentException();
			}
			return directory;
		}

		/// <summary>
		/// Copies the descriptor file, if present, and the whole folder holding the portal file
		/// into destDirectory, keeping the folder's name.
		/// </summary>
		public void CopyPortal(string destDirectory)
		{
			FileInfo descriptorF = new FileInfo(this.m_DescriptorFile);
			if(descriptorF.Exists)
			{
				File.Copy(this.m_DescriptorFile,destDirectory + @"\" + descriptorF.Name,true);
			}
			FileInfo portalFile = new FileInfo(this.m_PortalFile);
			DirectoryInfo directoryTemp = new DirectoryInfo(portalFile.DirectoryName);
			CopyWholeDirectory( portalFile.DirectoryName,destDirectory + @"\" + directoryTemp.Name);
		}

		public string PortalRepositoryPath
		{
			get
			{
				// Always ends with a backslash so callers can append a file name directly.
				if(this.m_PortalDirectory.EndsWith("\\"))
					return m_PortalDirectory;
				else
					return m_PortalDirectory + "\\";
			}
		}

		#endregion

		#region IPortalServices Members

		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
		}

		#endregion

		private void CopyWholeDirectory(string sourceDirectory, string destDirectory)
		{
			DirectoryInfo source = new DirectoryInfo(sourceDirectory);
			DirectoryInfo target = new DirectoryInfo(destDirectory);
			CopyAll(source, target);
		}
	
		/// <summary>
		/// Recursively copies files and subfolders, overwriting existing files. Target files that
		/// are not in the source are left in place.
		/// </summary>
		private void CopyAll(DirectoryInfo source, DirectoryInfo target) 
		{ 
			if (Directory.Exists(target.FullName) == false) 
			{ 
				Directory.CreateDirectory(target.FullName); 
			} 

			// Copy each file into it's new directory. 
			foreach (FileInfo fi in source.GetFiles()) 
			{ 
				fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true); 
			} 

			// Copy each subdirectory using recursion. 
			foreach (DirectoryInfo diSourceSubDir in source.GetDirectories()) 
			{ 
				DirectoryInfo nextTargetSubDir = 
					target.CreateSubdirectory(diSourceSubDir.Name); 
				CopyAll(diSourceSubDir, nextTargetSubDir); 
			} 
		} 
	}
}
