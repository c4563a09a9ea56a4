/*
 * Each test drives the driver the way the host does: NewGUI builds the control for a group,
 * ControlInitialize sets its starting state, DoDataExchange(false) loads the stored settings and
 * DoDataExchange(true) saves them. Results are then read back through InQuiry and
 * GetPropertySummary for driver ID 1. The attribute below runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.Drivers.TALVATRO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.TALVATRO.Tests
{
	/// <summary>
	/// The driver's jobs, called as the host calls them.
	/// </summary>
	public class DriverPropertyTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test starts with an empty settings
		/// store.
		/// </summary>
		private readonly DriverProperty m_Property = new DriverProperty();

		/// <summary>
		/// Creates the control of a group and loads it, as the host does
		/// </summary>
		private DriverControl Open(string strGroup)
		{
			// ControlInitialize runs before the recover step so that stored values overwrite the
			// defaults. Keys missing from the store leave the initialized values as they are,
			// because the DDX helpers skip absent keys.
			DriverControl control = (DriverControl)m_Property.NewGUI(1, strGroup);
			control.ControlInitialize();
			control.DoDataExchange(false);
			return control;
		}

		private static T Get<T>(DriverControl control, string strName) where T : Control
		{
			return (T)control.ControlGet(strName);
		}

		[Fact]
		public void PortStartsWithTrimmedSpeedsAutoBaudAndDisabledOptions()
		{
			// The disabled options are checked right after construction and again after
			// ControlInitialize, so initializing must not enable them again.
			DriverControl control = (DriverControl)m_Property.NewGUI(1, "guiportsio");
			string[] strDisabled = { "rdLength7", "rdStop2", "rdParityOdd", "rdParityEven", "rdFlowEr", "rdFlowXONXOFF", "rdFlowStxParity", "rdRS422_2", "rdRS422_4" };
			foreach (string strName in strDisabled)
				Assert.False(control.ControlGet(strName).Enabled, strName);
			control.ControlInitialize();
			foreach (string strName in strDisabled)
				Assert.False(control.ControlGet(strName).Enabled, strName);

			ComboBox cbSpeed = Get<ComboBox>(control, "cbSpeed");
			// Only speeds from 9600 upward are offered.
			Assert.Equal(new object[] { "9600", "19200", "38400", "57600", "115200" }, cbSpeed.Items.Cast<object>());
			CheckBox chkAutoBaud = Get<CheckBox>(control, "chkAutoBaud");
			Assert.True(chkAutoBaud.Checked);
			Assert.False(cbSpeed.Enabled);
			chkAutoBaud.Checked = false;
			Assert.True(cbSpeed.Enabled);

			Assert.Equal("Data Refresh Cycle", control.ControlGet("lbStation").Text);
			NumericUpDown nmStation = Get<NumericUpDown>(control, "udStation");
			// The station box is reused as the refresh cycle, with range 10 to 59 and default 50.
			Assert.Equal(new decimal[] { 10, 59, 50 }, new[] { nmStation.Minimum, nmStation.Maximum, nmStation.Value });
			NumericUpDown nmClientID = Get<NumericUpDown>(control, "nmClientID");
			Assert.Equal(new decimal[] { 0, 255, 1 }, new[] { nmClientID.Minimum, nmClientID.Maximum, nmClientID.Value });
		}

		[Fact]
		public void PortSettingsAreStoredLoadedBackAndSummarized()
		{
			DriverControl control = Open("guiportsio");
			Get<CheckBox>(control, "chkAutoBaud").Checked = false;
			Get<ComboBox>(control, "cbSpeed").SelectedItem = "19200";
			Get<NumericUpDown>(control, "udStation").Value = 20;
			Get<NumericUpDown>(control, "nmClientID").Value = 7;
			control.DoDataExchange(true);
			// InQuiry parses the stored text as uint, so leading zeros of a speed code are
			// dropped, and an unchecked auto-baud box reads 0.
			Assert.Equal(new uint[] { 0, 192, 20, 7 }, new[] { "autobaud", "speed", "RefCycle", "ClientID" }.Select(strKey => m_Property.InQuiry(1, "[sio]," + strKey)));

			control = Open("guiportsio");
			Assert.False(Get<CheckBox>(control, "chkAutoBaud").Checked);
			Assert.True(control.ControlGet("cbSpeed").Enabled);
			// The summary lines are joined with Environment.NewLine, and the refresh cycle carries
			// the " sec" footer.
			Assert.Equal(string.Join(Environment.NewLine, "Speed: 19200", "Data Refresh Cycle: 20 sec", "Client ID: 7"), m_Property.GetPropertySummary(1, "[sio,summary]"));

			// Restoring the defaults turns auto baud back on, which disables the speed list again.
			control.EventDefault();
			Assert.True(Get<CheckBox>(control, "chkAutoBaud").Checked);
			Assert.False(control.ControlGet("cbSpeed").Enabled);
		}

		[Fact]
		public void UnknownGroupAndKeyGiveNullNameAndMakerAreGiven()
		{
			Assert.Null(m_Property.NewGUI(1, "guiunknown"));
			Assert.Null(m_Property.GetPropertySummary(1, "[unknown,summary]"));
			// Unlike the stubbed base, the driver returns fixed name and maker strings.
			Assert.Equal("Flexi Soft", m_Property.GetPropertyName(1));
			Assert.Equal("SICK AG", m_Property.GetPropertyMakerName(1));
		}

		[Fact]
		public void MachineStationIsStoredLoadedBackAndSummarized()
		{
			DriverControl control = Open("guimachinesio");
			NumericUpDown nmStation = Get<NumericUpDown>(control, "nmStation");
			Assert.Equal(1, nmStation.Value);
			nmStation.Value = 5;
			control.DoDataExchange(true);
			Assert.Equal(5u, m_Property.InQuiry(1, "[node],station"));
			// A fresh control from NewGUI reads the same store for ID 1, so it shows the saved 5.
			Assert.Equal(5, Get<NumericUpDown>(Open("guimachinesio"), "nmStation").Value);
			Assert.Equal("Station No.: 5", m_Property.GetPropertySummary(1, "[node,summary]"));
		}

		[Theory]
		[InlineData("guibitdevice", (DriverProperty.ActivatedDevices)0, "I Q", "Input Bit", 255)]
		[InlineData("guibitdevice", DriverProperty.ActivatedDevices.ADVANCED, "I Q M", "Input Bit", 255)]
		[InlineData("guiworddevice", (DriverProperty.ActivatedDevices)0, "IW QW", "Input Word", 15)]
		[InlineData("guidsystemdevice", (DriverProperty.ActivatedDevices)0, "SD", "System Data", 31)]
		[InlineData("guidsystemdevice", DriverProperty.ActivatedDevices.HIDDEN, "SD SV", "System Data", 31)]
		public void DevicesOfTheGroupAndItsActivationAreListed(string strGroup, DriverProperty.ActivatedDevices eActivated, string strNames, string strLongName, int nMaximum)
		{
			// Default activation goes through NewGUI. Other flags build DeviceControl directly
			// with its own empty store and group. The expected Maximum is the table size minus
			// one: 256 gives 255, 16 gives 15 and 32 gives 31.
			DriverControl control = eActivated == 0 ? (DriverControl)m_Property.NewGUI(1, strGroup) : new DeviceControl(eActivated) { DriverAPIs = new Dictionary<string, string>(), Group = strGroup };
			control.ControlInitialize();
			Assert.Equal(strNames, string.Join(" ", Get<TreeView>(control, "tvDevice").Nodes.Cast<TreeNode>().Select(node => node.Text)));
			Assert.Equal(strLongName, control.ControlGet("lblLongName").Text);
			Assert.Equal(nMaximum, Get<NumericUpDown>(control, "nmAddress").Maximum);
		}

		[Fact]
		public void ChosenDeviceAndAddressAreStoredLoadedBackAndSummarized()
		{
			DriverControl control = Open("guibitdevice");
			TreeView tvDevice = Get<TreeView>(control, "tvDevice");
			// The tree gets its handle before a node is selected, as it would have on a shown
			// form.
			tvDevice.CreateControl();
			tvDevice.SelectedNode = tvDevice.Nodes[1];
			NumericUpDown nmAddress = Get<NumericUpDown>(control, "nmAddress");
			nmAddress.Value = 12;
			control.DoDataExchange(true);
			// Node 1 is Q, whose device code 0x0002 is stored in decimal as "2".
			Assert.Equal(new uint[] { 2, 12 }, new[] { "code", "address" }.Select(strKey => m_Property.InQuiry(1, "[device]," + strKey)));

			control = (DriverControl)m_Property.NewGUI(1, "guibitdevice");
			// GetSummary initializes the control, recovers the code and address, and then formats
			// them: "Q" plus 12 through "{0:D3}" gives "Q012".
			Assert.Equal("Q012", control.GetSummary());
			Assert.Equal("Output Bit", control.ControlGet("lblLongName").Text);
		}
	}
}
