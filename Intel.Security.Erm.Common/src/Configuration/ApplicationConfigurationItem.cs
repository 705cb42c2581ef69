/*
 * Holds one application configuration entry as public fields that XmlSerializer reads and writes.
 * The parameterless constructor is the one deserialization uses, and the other two constructors
 * fill either the four assembly fields or those fields plus the launch command and switch.
 */
using System.Xml.Serialization;

namespace Intel.Security.Erm.Common.Configuration
{
    // Application Configuration Item
    public class ApplicationConfigurationItem
    {
        /// <summary>
        /// IsNullable = false means a null AppConfigID is left out of the XML instead of being
        /// written as a nil element.
        /// </summary>
        [XmlElement(IsNullable = false)]
	    public string AppConfigID;

        public string AssemblyName;

        public string AssemblyLocation;

        public string ImplementationClass;

        public string ProcessLaunchCommand;

        public string LaunchCommandSwitch;

        public ApplicationConfigurationItem() { }

        public ApplicationConfigurationItem(string _AppConfigID, string _AssemblyName, string _AssemblyLocation, string _ImplementationClass) : this()
        {
            this.AppConfigID = _AppConfigID;
            this.AssemblyName = _AssemblyName;
            this.AssemblyLocation = _AssemblyLocation;
            this.ImplementationClass = _ImplementationClass;
        }

        /// <summary>
        /// Chains to the four-argument constructor, so only the two launch fields are set here.
        /// </summary>
        public ApplicationConfigurationItem(string _AppConfigID, string _AssemblyName, string _AssemblyLocation, string _ImplementationClass, string _ProcessLaunchCommand, string _LaunchCommandSwitch) : this(_AppConfigID, _AssemblyName, _AssemblyLocation, _ImplementationClass)
        {
            this.ProcessLaunchCommand = _ProcessLaunchCommand;
            this.LaunchCommandSwitch = _LaunchCommandSwitch;
        }
    }
}
