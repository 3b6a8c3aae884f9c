using System;
using System.Linq;

namespace License
{
    /// <summary>
    /// This calculators purpose it to allow of generation of hashes.
    /// Each aplication application segment of cod has pre calculated an related
    /// hash sign, which will be used to summ at the end and produce full hash.
    /// each member of this class should derive from subcalculator and should
    /// comprimize a full odf  hash sign singnature.
    /// </summary> 
    public abstract class AppComponent
    {
        /// <summary>
        /// The empty default means a component without an override adds nothing when hashes are
        /// concatenated, as in HashPartCalculator.
        /// </summary>
        public virtual String GetHash()
        {
            return "";
        }
    }
    /// <summary>
    /// Component presenting fixed value
    /// </summary>
    public class FixedValueAppComponent:AppComponent
    {
        private String _val;

        /// <summary>
        /// Empty value. explodeApplication returns this for an unrecognised application character.
        /// </summary>
        public FixedValueAppComponent()
        {
            _val = "";
        }
        public FixedValueAppComponent(String val) {
            _val = val;
        }
        ///<inheritdoc/>
        public override string GetHash()
        {
            return _val;
        }
    }
    /// <summary>
    /// class representing application module
    /// </summary>
    public class ModuleComponent:AppComponent
    {     
    }

    /// <summary>
    /// Full module has a name of "" and relates only 
    /// to agumented io.
    /// </summary>
    public class FullModule : ModuleComponent
    {
        /// <summary>
        /// An empty name makes ApplicationStateReader skip the module segment.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }
}
