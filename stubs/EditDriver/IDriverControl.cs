// Stand-in for the host's base library BradeVel.BaseClasses.EditDriver: only what the driver calls.
namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// What the host calls on a settings control.
	/// </summary>
	public interface IDriverControl
	{
		/// <summary>
		/// Sets the initial values.
		/// </summary>
		void ControlInitialize();

		/// <summary>
		/// Exchanges the settings with the store (true=Save, false=Recover).
		/// </summary>
		uint DoDataExchange(bool bSave);

		/// <summary>
		/// Resets the default values.
		/// </summary>
		uint EventDefault();

		/// <summary>
		/// The outline of the stored settings.
		/// </summary>
		string GetSummary();
	}
}
