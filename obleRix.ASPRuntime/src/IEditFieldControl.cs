/*
 * Contract for edit controls: Value is read and written, Text only read.
 */
namespace PortalBuilder.ASP
{
	public interface IEditFieldControl
	{
		object Value
		{
			set;
			get;
		}

		string Text
		{
			get;
		}
	}
}
