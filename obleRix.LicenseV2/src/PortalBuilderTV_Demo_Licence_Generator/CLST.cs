namespace PortalBuilderTV_Demo_Licence_Generator
{
	/// <summary>
	/// Summary description for CLST.
	/// </summary>
	public class CLST
	{
		public CLST()
		{
		}

		public static string LST										= "14742607-7826-4615-A465-E89767E4A9D7";
		public static string LST_FIRSTTIMEVALUE							= "73F8731E-1D10-4f84-966A-2FB1239EB46C";

		public static string LST_PLAYOUTSERVER							= "0675EA4C-A8B0-4065-AE18-101B959514AF";
		public static string LST_COPYSERVICE							= "A93AEB1A-DA3E-44ee-960C-A4E76F3251CB";
		public static string LST_LOOPRECORDERSERVICE					= "5C2DEBCD-9ACE-4b02-990C-06F50DA5E346";
		public static string LST_PLAYLISTGENSERVICE						= "7F31EA1E-6A53-417b-96FD-17664A33F8A7";
		public static string LST_LOWRESSERVICE							= "C58C0B14-ECE8-47e4-9298-433D922FEA24";

		public static string LST_BMDPLAYER								= "4F7CE03E-ACD4-4431-A524-B0A1B6CD61AC";
		public static string LST_BMDRECORDER							= "2D99AF31-BD19-4a4a-ACA2-4A011CFE8DB6";
		public static string LST_BMDVTR									= "4049D5C7-C1D1-43d8-8DDB-B396E1A6A7FC";
		public static string LST_BROADCASTCOUNTER						= "01E9643C-47CD-42e1-B340-758A6DAB263F";
		public static string LST_FIREWIRE								= "BFFB124C-0F4F-4360-93F5-35CB7CD6400D";
		public static string LST_OSPREYLOOPRECORDER						= "96DBB623-4089-4b97-9A2E-829B2C9551F6";
		public static string LST_PIO									= "1ABD054C-2E6E-4cd7-92DD-8EF0E5908912";
		public static string LST_PREMIEREIMPORT							= "64C72779-AFC8-4655-B2FB-D2FBF902BF0F";
		public static string LST_PREMIEREEXPORT							= "5840591C-050D-412b-B674-B610B725DC9D";
		public static string LST_SPEECHCUE								= "7C1F3A10-84A5-4d00-942E-D14AE39D865F";
		public static string LST_VGAPLAYER								= "6593C097-8CD3-465f-B0D6-4940E9E36846";

		public static string LST_INGEST									= "D591F32B-2B87-4d0c-892F-B1201AB2D2B4";
		public static string LST_JOURNALIST								= "BE608078-D40C-491a-9168-1E89046C456A";
		public static string LST_BROWSER								= "F1824F6A-AC16-4897-AF04-23489737F757";
		public static string LST_EDITING								= "2C9D102A-AAD1-473f-9FFD-0AFE16DDF9A3";
		public static string LST_PLAYOUT								= "1E49A08E-367C-4676-BC6B-BEC2DE8203F4";
		public static string LST_ADMINISTRATION							= "8F9E9B10-9578-4392-AEFC-1D63B3561C7F";
		public static string LST_LOOPRECORDER							= "D27EE3A9-9D59-4943-8138-88E2F0637F5B";

		public static string REGISTRY_PATH_LST							= @"[HKEY_LOCAL_MACHINE\SOFTWARE\"+LST+@"]";
	}

	public class CRegistered
	{
		public CRegistered()
		{
		}

		public static string REGISTERED									= "E3D0A4BD-B539-4e75-B2C1-BF1E8ED8F4FF";

		public static string DEMO_PLAYOUTSERVER							= "82ADA6C0-58A3-4f6a-8206-D2FC9A26CB8F";
		public static string DEMO_COPYSERVICE							= "964D5C2A-1A35-4548-89E1-5C8F41A519BF";
		public static string DEMO_LOOPRECORDERSERVICE					= "4DA87C49-2062-4f9e-A56B-37E68DCA2B39";
		public static string DEMO_PLAYLISTGENSERVICE					= "B60FF062-E034-440c-A922-797080F85378";
		public static string DEMO_LOWRESSERVICE							= "E97F6312-C92A-4e82-BE51-E5313918FECC";

		public static string DEMO_BMDPLAYER								= "46825943-6838-45c3-A644-5D63A6766B47";
		public static string DEMO_BMDRECORDER							= "705E0808-DE35-4989-B003-11AD155A7F73";
		public static string DEMO_BMDVTR								= "EF0DF10F-21D8-4434-99EB-4308D48F3F62";
		public static string DEMO_BROADCASTCOUNTER						= "B4B06693-D0D8-4616-A59C-3FB7F3A4D081";
		public static string DEMO_FIREWIRE								= "8FD40216-2BAF-4351-998A-D4E578B33164";
		public static string DEMO_OSPREYLOOPRECORDER					= "36AA4E89-D42A-441d-BC88-A3030213C07C";
		public static string DEMO_PIO									= "58B78F78-82E3-49df-BB8C-8668D03A6560";
		public static string DEMO_PREMIEREIMPORT						= "8CB25336-8D2D-49f5-89AD-6FA14DFEE7F4";
		public static string DEMO_PREMIEREEXPORT						= "832822B1-5482-47a5-AFB9-9A621355FA18";
		public static string DEMO_SPEECHCUE								= "94E83844-542C-4532-9CE4-003554E1FA46";
		public static string DEMO_VGAPLAYER								= "DD3D106B-32D2-49a5-9942-0E6AAF8FB4F5";

		public static string DEMO_INGEST								= "7DF54631-7C6E-43d3-8444-F6B7835D8E86";
		public static string DEMO_JOURNALIST							= "D9EFDD2F-3D50-45be-BF2A-9F3333025D6B";
		public static string DEMO_BROWSER								= "A3BE8247-6906-417e-BE8B-804EAB3B6787";
		public static string DEMO_EDITING								= "733A6324-E7F5-4730-8496-065FBDCED2B0";
		public static string DEMO_PLAYOUT								= "9B0312FC-955E-48f7-984A-AD574972C12A";
		public static string DEMO_ADMINISTRATION						= "1F5B72DC-83CF-4987-9F4B-B1B737D8F3AD";
		public static string DEMO_LOOPRECORDER							= "2C93CE2F-8304-4f93-8A04-83D925FF9CC1";

		public static string REGISTRY_PATH_DEMO							= @"[HKEY_LOCAL_MACHINE\SOFTWARE\"+REGISTERED+@"]";
	}
}
