using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PortalBuilder.Base.License;

namespace obleRix.LicenseV2.LicenseGUIService
{
	/// <summary>
	/// Summary description for LicenseGUIService.
	/// </summary>
	public class LicenseGUIService : PortalBuilder.Base.AbstractService,ILicenseGUIService
	{
		#region member
		frmLicecesManager m_LicenceMainForm;
		#endregion
		public LicenseGUIService()
		{
		}

		#region Base Service
		protected override void OnInitialize ()
		{
			base.OnInitialize ();

			m_LicenceMainForm = new frmLicecesManager();
		}
		#endregion

		#region Service Methodes

		public void ShowLicenceManager()
		{
			if(m_LicenceMainForm != null)
			{
				//Read all products....
				ReadAllInstaledProducts();
				m_LicenceMainForm.ShowDialog();
			}
		}

		public void ShowLicenseManager(Assembly asm)
		{
			LicenseRequstAtribute licReqAtribute=null;

			try
			{
				AssemblyService asmSrv = (AssemblyService)LicenseServices.Services.GetService(typeof(AssemblyService));
				
				licReqAtribute = asmSrv.isAssemblyRequestLicence(asm);
				if(licReqAtribute == null)
					return;
				if (!licReqAtribute.RequestLicense)
					return;

				string sMajor = "0", sMinor = "0", sBuild = "0";

				string[] versions = licReqAtribute.Version.Split(new char[]{'.'});
				
				sMajor = versions[0];
				sMinor = versions[1];
				sBuild = versions[2];

				CApplication ca = new CApplication(licReqAtribute.Name,sMajor,sMinor,sBuild,licReqAtribute);
			}
			catch(Exception)
			{
				//Ignore
			}
			finally
			{
		
			}
		}
		#endregion

		#region helper methodes
		private void ReadAllInstaledProducts()
		{
			AssemblyService asmSrv = (AssemblyService)LicenseServices.Services.GetService(typeof(AssemblyService));

			m_LicenceMainForm.ClearProducts();
			
			string sBasePath = AppDomain.CurrentDomain.BaseDirectory;

			

			//1. generate full path from modules
			System.Collections.ArrayList arrModuleFullPath = new System.Collections.ArrayList();
			

			string[] modulePath1 = System.IO.Directory.GetFiles(sBasePath,"*.exe");
			if(modulePath1!=null)
				arrModuleFullPath.AddRange(modulePath1);

			string[] modulePath2 = System.IO.Directory.GetFiles(sBasePath,"*.dll");
			if(modulePath2!=null)
				arrModuleFullPath.AddRange(modulePath2);

			string[] modulePath3 = null;
			if(System.IO.Directory.Exists(sBasePath + "Plugins\\"))
				modulePath3 = System.IO.Directory.GetFiles(sBasePath + "Plugins\\","*.dll");
			if(modulePath3!=null)
				arrModuleFullPath.AddRange(modulePath3);


			foreach(string sFullPath in arrModuleFullPath)
			{	
				//2. create list of CApplications....
				CApplicationEx cApp = null;

				Assembly asm = null;
				try
				{
					asm = Assembly.LoadFile(sFullPath);
					LicenseRequstAtribute licReqAtribute=null;
					licReqAtribute = asmSrv.isAssemblyRequestLicence(asm);
					if(licReqAtribute != null && licReqAtribute.RequestLicense)
						cApp = CreateApplication(licReqAtribute,asm,sFullPath);
																											 
				
				}
				catch(Exception)
				{
				}
				finally
				{

				}
				//create ApplicationItem ....
				if(cApp != null)
				{
					PortalBuilder.LicenseChekerService  chk = (PortalBuilder.LicenseChekerService)LicenseServices.Services.GetService(typeof(PortalBuilder.LicenseChekerService));
					string strKey = string.Empty;
					bool bValid = chk.isLicense(asm,out strKey);
					m_LicenceMainForm.AddInsteledProduct(cApp, bValid);
				}

				asm = null;
			}

		}

		private CApplicationEx CreateApplication(LicenseRequstAtribute licReqAtribute,Assembly asm,string installPath)
		{
			//----------------------------										
			string sMajor = "0", sMinor = "0", sBuild = "0";

			AssemblyService asmSrv = (AssemblyService)LicenseServices.Services.GetService(typeof(AssemblyService));

			string[] versions = licReqAtribute.Version.Split(new char[]{'.'});
			
			sMajor = versions[0];
			sMinor = versions[1];
			sBuild = versions[2];

			//Get Deskription from Assembly
			string sDeskription = asmSrv.GetAssemblyDescription(asm);
		
			return new CApplicationEx(licReqAtribute.Name,sMajor,sMinor,sBuild,installPath,sDeskription,licReqAtribute);
		}

		#endregion
	}
}
