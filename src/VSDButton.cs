using System;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  /// <summary>
  /// This class is a generic implementation of the forms button control.  It has 
  /// built-in support for interaction recordable by the VSD test harness software.
  /// </summary>
  public class VSDButton : Button, VSDITestServiceUser
  {
    private VSDITestService _testService = null;	// the test service used to record interactions

    /// <summary>
    /// Constructor.
    /// </summary>
    public VSDButton()
    {
    }

    /// <summary>
    /// The click is recorded before base.OnClick so the recorded event precedes any Click handlers,
    /// which may open dialogs or record events of their own.
    /// </summary>
    protected override void OnClick (EventArgs e)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("PerformClick");
      }

      base.OnClick (e);
    }

    /// <summary>
    /// Passing null has the same effect as RemoveTestService; no service means clicks are not
    /// recorded.
    /// </summary>
    public void SetTestService (VSDITestService iTestService)
    { 
      _testService = iTestService;
    }

    public void RemoveTestService()
    {
      _testService = null;
    }
  }
}
