using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Error provider to provider error messages according to error code
    /// </summary>
    public class ErrorProvider : ErrorProviderBase
    {
        /// <summary>
        /// Create an instance of ErrorProvider
        /// </summary>
        public ErrorProvider()
            : base(VarioskanFlash_Domain.ResourceManager)
        {
        }
    }
}
