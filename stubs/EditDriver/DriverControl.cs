// Stand-in for the host's base library BradeVel.BaseClasses.EditDriver: only what the driver calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Base of a driver's settings control.
	/// </summary>
	public class DriverControl : UserControl, IDriverControl
	{
		/// <summary>
		/// Titles of the summary (key to text, in the order added)
		/// </summary>
		protected OrderedDictionary m_TitleTbl = new OrderedDictionary();
		/// <summary>
		/// Footers of the summary (key to text)
		/// </summary>
		protected OrderedDictionary m_FooterTbl = new OrderedDictionary();
		/// <summary>
		/// The control exchanged under each key
		/// </summary>
		private Dictionary<string, Control> m_ControlTbl = new Dictionary<string, Control>();

		/// <summary>
		/// The settings store that NewGUI hands
		/// </summary>
		public Dictionary<string, string> DriverAPIs { get; set; }

		/// <summary>
		/// The settings group that NewGUI hands
		/// </summary>
		public string Group { get; set; }

		/// <summary>
		/// Finds a child control by name at any depth
		/// </summary>
		public Control ControlGet(string strName)
		{
			Control[] found = Controls.Find(strName, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Enables or disables a child control by name
		/// </summary>
		public void ControlEnable(string strName, bool bEnable)
		{
			ControlGet(strName).Enabled = bEnable;
		}

		/// <summary>
		/// Exchanges a check box as 1 or 0
		/// </summary>
		public void DDX_Check(bool bSave, CheckBox ctl, string strPropertyName)
		{
			string value;
			m_ControlTbl[strPropertyName] = ctl;
			if (bSave)
				DriverAPIs[strPropertyName] = ctl.Checked ? "1" : "0";
			else if (DriverAPIs.TryGetValue(strPropertyName, out value))
				ctl.Checked = value == "1";
		}

		/// <summary>
		/// Exchanges the number of a NumericUpDown
		/// </summary>
		public void DDX_Text(bool bSave, NumericUpDown ctl, string strPropertyName)
		{
			string value;
			m_ControlTbl[strPropertyName] = ctl;
			if (bSave)
				DriverAPIs[strPropertyName] = ctl.Value.ToString();
			else if (DriverAPIs.TryGetValue(strPropertyName, out value))
				ctl.Value = decimal.Parse(value);
		}

		/// <summary>
		/// Exchanges the selected index of a combo box as the code at that index
		/// </summary>
		public virtual void DDX_Combo(bool bSave, Control ctl, string strPropertyName, params string[] strVals)
		{
			ComboBox cb = (ComboBox)ctl;
			string value;
			m_ControlTbl[strPropertyName] = ctl;
			if (bSave)
				DriverAPIs[strPropertyName] = strVals[cb.SelectedIndex];
			else if (DriverAPIs.TryGetValue(strPropertyName, out value))
				cb.SelectedIndex = Array.IndexOf(strVals, value);
		}

		/// <summary>
		/// Exchanges the settings with the store
		/// </summary>
		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>
		/// Sets the initial values
		/// </summary>
		public virtual void ControlInitialize()
		{
		}

		/// <summary>
		/// Resets the default values
		/// </summary>
		public virtual uint EventDefault()
		{
			return 0;
		}

		/// <summary>
		/// One line for each title: "Title: shown value" and the footer
		/// </summary>
		public virtual string GetSummaryInControl()
		{
			StringBuilder summary = new StringBuilder();
			foreach (DictionaryEntry title in m_TitleTbl)
			{
				summary.AppendFormat("{0}: {1}", title.Value, m_ControlTbl[(string)title.Key].Text);
				if (m_FooterTbl.Contains(title.Key))
					summary.Append(" " + m_FooterTbl[title.Key]);
				summary.AppendLine();
			}
			return summary.ToString().TrimEnd();
		}

		/// <summary>
		/// The outline of the stored settings
		/// </summary>
		public string GetSummary()
		{
			ControlInitialize();
			DoDataExchange(false);
			return GetSummaryInControl();
		}
	}
}
