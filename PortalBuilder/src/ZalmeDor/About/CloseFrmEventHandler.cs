/*
 * Declares a handler signature that takes a sender and CloseFrmEventArgs.
 */
namespace ZalmeDor.About
{
	public delegate void CloseFrmEventHandler(object sender, CloseFrmEventArgs arg);
}
