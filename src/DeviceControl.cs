namespace BradeVel.Drivers.TALVATRO
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Choice of a device of the bit, word or system group and its address.
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		/// <summary>
		/// One row of the device table: the device, its group and the flag it needs (0 = always listed)
		/// </summary>
		private class DeviceEntry
		{
			internal readonly string m_strGroup;
			internal readonly DriverProperty.ActivatedDevices m_eFlag;
			internal readonly REGISTER_INFO_TALVATRO m_RegisterInfo;

			internal DeviceEntry(string strGroup, DriverProperty.ActivatedDevices eFlag, REGISTER_INFO_TALVATRO registerInfo)
			{
				m_strGroup = strGroup;
				m_eFlag = eFlag;
				m_RegisterInfo = registerInfo;
			}
		}

		/// <summary>
		/// The device table
		/// </summary>
		private static readonly DeviceEntry[] m_DeviceTable =
		{
			new DeviceEntry("guibitdevice", 0, new REGISTER_INFO_TALVATRO(256, 0x0001, "I", "{0:D3}", "Input Bit")),
			new DeviceEntry("guibitdevice", 0, new REGISTER_INFO_TALVATRO(256, 0x0002, "Q", "{0:D3}", "Output Bit")),
			new DeviceEntry("guibitdevice", DriverProperty.ActivatedDevices.ADVANCED, new REGISTER_INFO_TALVATRO(256, 0x0003, "M", "{0:D3}", "Marker Bit")),
			new DeviceEntry("guiworddevice", 0, new REGISTER_INFO_TALVATRO(16, 0x0011, "IW", "{0:D2}", "Input Word")),
			new DeviceEntry("guiworddevice", 0, new REGISTER_INFO_TALVATRO(16, 0x0012, "QW", "{0:D2}", "Output Word")),
			new DeviceEntry("guiworddevice", DriverProperty.ActivatedDevices.ADVANCED, new REGISTER_INFO_TALVATRO(16, 0x0013, "MW", "{0:D2}", "Marker Word")),
			new DeviceEntry("guidsystemdevice", 0, new REGISTER_INFO_TALVATRO(32, 0x0021, "SD", "{0:D2}", "System Data")),
			new DeviceEntry("guidsystemdevice", DriverProperty.ActivatedDevices.HIDDEN, new REGISTER_INFO_TALVATRO(32, 0x0022, "SV", "{0:D2}", "Service Data")),
		};

		const string keyCode = "[device],code";
		const string keyAddress = "[device],address";

		/// <summary>
		/// The flags for enabled/disabled devices
		/// </summary>
		private DriverProperty.ActivatedDevices m_eActivatedDevices;

		private System.Windows.Forms.TreeView tvDevice;
		private System.Windows.Forms.Label lblLongName;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.NumericUpDown nmAddress;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="eActivatedDevices">The activated devices</param>
		public DeviceControl(DriverProperty.ActivatedDevices eActivatedDevices)
		{
			m_eActivatedDevices = eActivatedDevices;

			InitializeComponent();
		}

		#region Designer-Created-Code
		private void InitializeComponent()
		{
			this.tvDevice = new System.Windows.Forms.TreeView();
			this.lblLongName = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.nmAddress = new System.Windows.Forms.NumericUpDown();
			// 
			// tvDevice
			// 
			this.tvDevice.HideSelection = false;
			this.tvDevice.Location = new System.Drawing.Point(8, 8);
			this.tvDevice.Name = "tvDevice";
			this.tvDevice.Size = new System.Drawing.Size(120, 160);
			this.tvDevice.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDevice_AfterSelect);
			// 
			// lblLongName
			// 
			this.lblLongName.Location = new System.Drawing.Point(140, 10);
			this.lblLongName.Name = "lblLongName";
			this.lblLongName.Size = new System.Drawing.Size(200, 20);
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(140, 42);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(60, 20);
			this.lblAddress.Text = "Address";
			// 
			// nmAddress
			// 
			this.nmAddress.Location = new System.Drawing.Point(200, 40);
			this.nmAddress.Name = "nmAddress";
			this.nmAddress.Size = new System.Drawing.Size(80, 20);
			// 
			// DeviceControl
			// 
			this.Controls.Add(this.tvDevice);
			this.Controls.Add(this.lblLongName);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.nmAddress);
			this.Name = "DeviceControl";
			this.Size = new System.Drawing.Size(350, 176);
		}
		#endregion

		/// <summary>
		/// The chosen device
		/// </summary>
		private REGISTER_INFO_TALVATRO SelectedDevice
		{
			get
			{
				return (REGISTER_INFO_TALVATRO)tvDevice.SelectedNode.Tag;
			}
		}

		/// <summary>
		/// The devices of the group that are activated are listed, the first one chosen.
		/// </summary>
		public override void ControlInitialize()
		{
			base.ControlInitialize();

			tvDevice.Nodes.Clear();
			foreach (DeviceEntry entry in m_DeviceTable)
			{
				if (entry.m_strGroup == Group && (entry.m_eFlag == 0 || (m_eActivatedDevices & entry.m_eFlag) != 0))
				{
					TreeNode node = tvDevice.Nodes.Add(entry.m_RegisterInfo.ToString());
					node.Tag = entry.m_RegisterInfo;
				}
			}
			SelectDevice(tvDevice.Nodes[0]);
		}

		/// <summary>
		///  Exchange of data is done.
		/// </summary>
		/// <param name="bSave">Direction of recover(true=Save, false=Recover)</param>
		/// <returns>0</returns>
		public override uint DoDataExchange(bool bSave)
		{
			base.DoDataExchange(bSave);

			string strCode;
			if (bSave)
				DriverAPIs[keyCode] = SelectedDevice.m_usDeviceCode.ToString();
			else if (DriverAPIs.TryGetValue(keyCode, out strCode))
			{
				foreach (TreeNode node in tvDevice.Nodes)
				{
					if (((REGISTER_INFO_TALVATRO)node.Tag).m_usDeviceCode.ToString() == strCode)
						SelectDevice(node);
				}
			}
			DDX_Text(bSave, nmAddress, keyAddress);

			return 0;
		}

		/// <summary>
		/// The short name of the device and its address in the device's format, e.g. "Q012"
		/// </summary>
		/// <returns>The outline character string</returns>
		public override string GetSummaryInControl()
		{
			REGISTER_INFO_TALVATRO info = SelectedDevice;
			return info + string.Format(info.m_strFormat, (uint)nmAddress.Value);
		}

		/// <summary>
		/// Chooses a device
		/// </summary>
		private void SelectDevice(TreeNode node)
		{
			tvDevice.SelectedNode = node;
			ShowDevice();
		}

		/// <summary>
		/// Shows the long name of the chosen device and bounds the address to its size
		/// </summary>
		private void ShowDevice()
		{
			lblLongName.Text = SelectedDevice.DeviceLongName;
			nmAddress.Maximum = SelectedDevice.m_ulMaxSize - 1;
		}

		/// <summary>
		/// It works when a device is chosen in the tree.
		/// </summary>
		/// <param name="sender">Source</param>
		/// <param name="e">Event</param>
		private void tvDevice_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowDevice();
		}
	}
}
