using App.Licensing;

namespace Bootstrap
{
    internal static class ComponentBase
    {
        /// <summary>
        /// Creates the provider's locks once, from its static constructor; later calls keep them.
        /// </summary>
        internal static void Initialize()
        {
            if (DecryptingLicenseProvider.HashLock == null)
            {
                DecryptingLicenseProvider.HashLock = new object();
                DecryptingLicenseProvider.ContextLock = new object();
            }
        }
    }
}
