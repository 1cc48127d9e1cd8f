using PortalBuilder.Base;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBArhivskiBroj
    /// </summary>
    public interface IDBArhivskiBroj
    {
        /// <summary>
        /// Dohvata arhivski broj
        /// </summary>
        /// <returns>int</returns>
        int GetArhivskiBroj();
        /// <summary>
        /// Postavlja arhivski broj
        /// </summary>
        /// <param name="broj">broj</param>
        void SetArhivskiBroj(int broj);
    }
}
