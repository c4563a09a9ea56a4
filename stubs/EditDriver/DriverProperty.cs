// Stand-in for the host's base library BradeVel.BaseClasses.EditDriver: only what the driver calls.
using System.Collections.Generic;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Base of a driver's properties, created by the host.
	/// </summary>
	public class DriverProperty
	{
		/// <summary>
		/// The settings store (key to text) of each driver ID
		/// </summary>
		private Dictionary<uint, Dictionary<string, string>> m_Stores = new Dictionary<uint, Dictionary<string, string>>();

		/// <summary>
		/// Hands the settings store of a driver ID
		/// </summary>
		protected Dictionary<string, string> DriverAPIs(uint DriverID)
		{
			Dictionary<string, string> store;
			if (!m_Stores.TryGetValue(DriverID, out store))
				m_Stores[DriverID] = store = new Dictionary<string, string>();
			return store;
		}

		/// <summary>
		/// Creates the control of a settings group, null for an unknown group
		/// </summary>
		public virtual IDriverControl NewGUI(uint DriverID, string Group)
		{
			return null;
		}

		/// <summary>
		/// The stored value of Key as a number, 0 where none is stored
		/// </summary>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			string value;
			uint result;
			if (DriverAPIs(DriverID).TryGetValue(Key, out value) && uint.TryParse(value, out result))
				return result;
			return 0;
		}

		/// <summary>
		/// The outline of a settings group
		/// </summary>
		public virtual object GetPropertySummary(uint DriverID, string strKey)
		{
			return null;
		}

		/// <summary>
		/// The name of the driver
		/// </summary>
		public virtual object GetPropertyName(uint DriverID)
		{
			return null;
		}

		/// <summary>
		/// The maker of the driver
		/// </summary>
		public virtual object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
	}
}
