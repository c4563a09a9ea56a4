using System.Resources;
using System.Text;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.TALVATRO
{
   #region REGISTER INFO
   /// <summary>
   /// Contains some device-specific constants
   /// </summary>
   internal class REGISTER_INFO_TALVATRO
   {
      // Device Common Parameter
      internal readonly uint m_ulMaxSize;
      internal readonly ushort m_usDeviceCode;
      internal readonly string m_strDeviceName;
      internal readonly string m_strFormat;
      internal readonly string m_strDeviceLongName;

      /// <summary>
      /// the long name, given by resources
      /// </summary>
      public string DeviceLongName
      {
         get
         {
            return m_strDeviceLongName;
         }
      }

      /// <summary>
      /// Represents this object as a string
      /// </summary>
      /// <returns>the name of this device</returns>
      public override string ToString()
      {
         // treeview uses short name
         return m_strDeviceName;
      }

      /// <summary>
      /// the only way to edit the private values
      /// </summary>
      internal REGISTER_INFO_TALVATRO(
         uint ulMaxSize, ushort usDeviceCode,
         string strDeviceName,
         string strFormat, string strDefaultName)
      {
         m_ulMaxSize = ulMaxSize;
         m_usDeviceCode = usDeviceCode;
         m_strDeviceName = strDeviceName;
         m_strFormat = strFormat;

         // Load the long name from resources, if no resource is available, then
         // the additional (default) name is taken
         m_strDeviceLongName = DriverProperty.GetString("DEV_" + strDeviceName);
         if (m_strDeviceLongName == null)
             m_strDeviceLongName = strDefaultName;
      }
   }
   #endregion
}
