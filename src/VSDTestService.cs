using System;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  /// <summary>
  /// Defines test modes to either record events, replay events, or no event handling
  /// </summary>
	public enum VSDTestMode
	{
		/// <summary>
		/// No recording or replay is done.
		/// </summary>
		None,
		Record,
		/// <summary>
		/// Controls still record events in this mode; VSDPictureBox suppresses only its VSD mouse
		/// events.
		/// </summary>
		Replay,
	}

  /// <summary>
  /// Defines the functionality provided by a class that handles events for testing purposes.
  /// </summary>
	public interface VSDITestService
	{
    /// <summary>
    /// Returns the current test mode
    /// </summary>
		VSDTestMode TestMode {get;}

		/// <summary>
		/// Returns true if redraw shoudl be performed
		/// </summary>
	  bool CanRedraw {get;}

    /// <summary>
    /// Records an event so that it can later be played back.
    /// </summary>
    /// <param name="iMethodName">The method name to record.</param>
    /// <param name="iArguments">The arguments to record.</param>
		void RecordEvent(String iMethodName, params object[] iArguments);
	}

	/// <summary>
	/// Defines the functionality in addition to <type>VSDITestService</type> for a class that 
	/// knows how to control dialogs for testing purposes.
	/// </summary>
	public interface VSDITestService2 : VSDITestService
	{
    /// <summary>
    /// Called from the VSDDialog constructor before its components are initialized.
    /// </summary>
    void RegisterForm(VSDDialog iDialogBox);
	}

	/// <summary>
	/// Defines the functionality by a class that uses a <type>VSDITestService</type> class.
	/// </summary>
	public interface VSDITestServiceUser
	{
    /// <summary>
    /// Tells a user of this interface to set the test service to be used.
    /// </summary>
    /// <param name="iTestService">The test service to use.</param>
    void SetTestService(VSDITestService iTestService);

    /// <summary>
    /// Tells a user of this interface to remove the current test service.
    /// </summary>
    void RemoveTestService();
	}
}
