using System;
using System.Resources;
using BradeVel.BaseClasses.EditDriver;
using System.IO;
using System.Reflection;

namespace BradeVel.Drivers.TALVATRO
{
    /// <summary>
    /// Driver properties of the Flexi Soft driver.
    /// </summary>
    public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
    {
        /// <summary>
        /// Indicates, which devices are available or activated, if the device file, e.g. 'adv.dat' is 
        /// in the installation directory of the driver this value is set accordingly to make these 
        /// devices activated
        /// </summary>
        public enum ActivatedDevices  
        {
            ADVANCED = 1,             // activate flexi advanced
            HIDDEN = 2,                // activate hidden devices
        }
        internal const string EDIT_SIO_AUTOBAUD = "autobaud";
        internal const uint EDIT_SIO_REFCYCLE_DEF = 50;
        internal const uint EDIT_SIO_REFCYCLE_MAX = 59;
        internal const uint EDIT_SIO_REFCYCLE_MIN = 10;
        internal const string EDIT_SIO_REFCYCLE = "RefCycle";
        internal const string EDIT_SIO_CLIENTID = "ClientID";

        internal const bool m_bAutoBaudDefault = true; // default value of Autobaud checkbox

        /// <summary>
        /// The string table
        /// </summary>
        internal enum StringIndex {BIT, BYTE, MAX};
        /// <summary>
        /// The flags for enabled/disabled devices
        /// </summary>
        internal ActivatedDevices m_eActivatedDevices;
        /// <summary>
        /// the name of the file that activates the advanced devices
        /// </summary>
        private const string ADVANCED_DEV_FILE = "adv.dat"; 
        /// <summary>
        /// the name of the file that activates the hidden devices
        /// </summary>
        private const string HIDDEN_DEV_FILE = "spdev.dat"; 

        /// <summary>
        /// string table
        /// </summary>
        internal string[] StringTable = new string[10]; 
 
        /// <summary>
        /// Constructor
        /// </summary>
        public DriverProperty() : base()
        {
            CheckDeviceActivation();
        }


        /// <summary>
        /// New GUI creation 
        /// </summary>
        public override BradeVel.BaseClasses.EditDriver.IDriverControl NewGUI(uint DriverID, string Group)
        {

            IDriverControl driverControl;
            switch (Group)
            {
                case "guidsystemdevice":
                case "guiworddevice":
                case "guibitdevice":
                    driverControl = new DeviceControl(m_eActivatedDevices);
                    break;

                case "guiportsio":
                    driverControl = new PortControl();
                    break;

                case "guimachinesio":
                    driverControl = new MachineControl();
                    break;

                default:
                    return null;
            }

            if (driverControl == null)
                return null;

            ((DriverControl)driverControl).DriverAPIs = DriverAPIs(DriverID);
            ((DriverControl)driverControl).Group = Group;

            return driverControl;
        }


        /// <summary>
        /// Inquiry, handled by the base class
        /// </summary>
        public override uint InQuiry(uint DriverID, string Key)
        {
            return base.InQuiry(DriverID, Key);
        }

        public override object GetPropertySummary(uint DriverID, string strKey)
        {
            DriverControl driverControl = null;

            switch (strKey)
            {
                case "[sio,summary]":
                    driverControl = NewGUI(DriverID, "guiportsio") as DriverControl;
                    break;

                case "[node,summary]":
                    driverControl = NewGUI(DriverID, "guimachinesio") as DriverControl;
                    break;
            }

            if (driverControl == null)
                return null;

            return driverControl.GetSummary();
        }

        /// <summary>
        /// Returns the name of this driver
        /// </summary>
        public override object GetPropertyName(uint DriverID)
        {
            string resourceName = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager resMan = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());

            string driverName = resMan.GetString("Name");
            if (driverName == null)
                driverName = "Flexi Soft";

            return driverName;
        }

        public override object GetPropertyMakerName(uint DriverID)
        {
            string resourceName = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager resMan = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
            string makerName = resMan.GetString("MakerName");
            if (makerName == null)
               makerName  = "SICK AG";

            return makerName;
        }

        /// <summary>
        /// To obtain long names of the devices, stored in the resource XML file
        /// </summary>
        /// <param name="sKey">the key</param>
        /// <returns>the value for the key sKey, null when no resource is available</returns>
        internal static string GetString(string sKey)
        {
            string resourceName = string.Format("{0}.String", typeof(DriverProperty).Namespace);
            ResourceManager resMan = new ResourceManager(resourceName, Assembly.GetExecutingAssembly());
            
            return resMan.GetString(sKey); 
        }

        #region private methods
        /// <summary>
        /// Checks, if in the executable directory a file exists, that activates several
        /// hidden devices
        /// </summary>
        private void CheckDeviceActivation()
        {
            // device files in the executable path
            string devicePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string dirAdv = Path.Combine(devicePath, ADVANCED_DEV_FILE);
            string dirHidden = Path.Combine(devicePath, HIDDEN_DEV_FILE);

            if (File.Exists(dirAdv))
                m_eActivatedDevices |= ActivatedDevices.ADVANCED;
            if (File.Exists(dirHidden))
                m_eActivatedDevices |= ActivatedDevices.HIDDEN;
        }
        #endregion
    }
}
