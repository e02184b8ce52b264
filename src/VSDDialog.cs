using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  /// <summary>
  /// This class is a parent class for all dialogs in the VSD project.
  /// </summary>
  public class VSDDialog : Form
  {
    /// <summary>
    /// Static, so one service serves every dialog; it must be set before a dialog is constructed
    /// for that dialog to be registered.
    /// </summary>
    private static VSDITestService2 _testService = null;					// the test service
    private bool _closed = false;

    public bool IsClosed 
    { 
      get 
      {
        return _closed;
      }
    }

    /// <summary>
    /// Registers the object to record the interactions.
    /// </summary>
    /// <param name="iTestService">The test service</param>
    public static void SetTestService (VSDITestService2 iTestService)
    { 
      _testService = iTestService;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public VSDDialog()
    {
      // Registration happens before InitializeComponent, so the service receives the form before
      // its layout properties are set.
      if (_testService != null) {_testService.RegisterForm(this);}
      InitializeComponent();
    }

    /// <summary>
    /// Triggers at the show/open of the window.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown (e);
    }

    /// <summary>
    /// Triggers at the close/hide event of the window.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Set before base.OnFormClosing, so it stays true even if a FormClosing handler cancels the
      // close.
      _closed = true;
      base.OnFormClosing (e);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.SuspendLayout();
      MaximizeBox = false;
      MinimizeBox = false;
      this.Name = "VSDDialog";
      ShowIcon = false;
      this.ResumeLayout(false);
    }
    #endregion
  }
}
