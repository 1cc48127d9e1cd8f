namespace obleRix.LicenseV2.DemoLicenseService
{
	/// <summary>
	/// 	Description of ShowMsgTypeEnum.
	/// </summary>
	enum ShowMsgTypeEnum
	{
		/// <summary>
		/// The list is closed; no value beyond these three is defined.
		/// </summary>
		MESSAGE_BOX, EVENT_LOG, NONE
	}
}
