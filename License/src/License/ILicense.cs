using System;

namespace License
{
    /// <summary>
    /// This class reperesent any acivity (activation, deactivatoin) of one license.
    /// </summary>
    public abstract class ILicense
    {

        /// <summary>
        /// Implementations decide activity for one licence. The abstract base has no state.
        /// </summary>
        public abstract Boolean IsActive();
    }
}
