/*
 * Contract for help engines: call Initialize before use, then Show opens help for an entry or for
 * a sender and help code.
 */
namespace PortalBuilder.HelpEngine
{
    public interface IHelpEngine
    {
        bool IsInitialize { get; }
        void Initialize();

        void Show(IHelpEntry helpEntry);
        void Show(object sender, string helpCode);
        void Show(string sender, string helpCode);
        string ChmFilePath { get;}
        string HelpConvPath { get;}
    }
}
