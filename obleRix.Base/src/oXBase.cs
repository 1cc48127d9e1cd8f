using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using PortalBuilder.Base.KeyboardHook;

namespace PortalBuilder.Base
{
	#region Delegates

	/// <summary>
	/// Raised with a plain text message and no sender, so handlers cannot tell which object
	/// reported it.
	/// </summary>
	public delegate void SendMessageEventHandler(String msg);

	/// <summary>
	/// Delegate PropertyChange.
	/// </summary>
	public delegate void PropertyChangeDelegate(String propertyName);

	/// <summary>
	/// Eventhandler für eine Q-Event-Liste
	/// </summary>
	/// <param name="queueObj"></param>
	public delegate void QueuerEventHandler<TObj>(CQueuer<TObj> sender, TObj queueObj);

	#endregion Delegates
	#region Enums

	#region class ObjectActivationType

	/// <summary>
	/// Only the two members are declared, so code switching on this enum covers every named value
	/// with two cases.
	/// </summary>
	public enum ObjectActivationType
	{
		ServerActivate,
		ClientActivate,
	}

	#endregion class ObjectActivationType

	/// <summary>
	/// Aufzählung der Ressourcendateitypen
	/// </summary>
	public enum ResourceFileTypeEnum
	{
		/// <summary>
		/// Images is 0 and Strings is 1 by default, so reordering the members changes any stored or
		/// compared numeric value.
		/// </summary>
		Images,
		Strings
	}


	#endregion Enums
}
