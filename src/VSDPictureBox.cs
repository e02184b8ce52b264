/*
 * Wraps the picture box so that mouse, drag and key input can be recorded through an optional test
 * service and mouse input is re-raised on its own VSDMouseMove, VSDMouseDown and VSDMouseUp
 * events. Each override records first, then runs the base handler, then raises the matching event
 * unless the service is in replay mode. The recorded mouse names match the protected VSDOn*
 * methods, which raise the same events with no recording or mode check.
 */
using System;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces
{
  /// <summary>
  /// This class is a generic implementation of the forms picture box control.  It has 
  /// built-in support for interaction recordable by the VSD test harness software.
  /// </summary>
  public class VSDPictureBox : PictureBox, VSDITestServiceUser
  {
    #region Events

    public event MouseEventHandler VSDMouseMove;
    public event MouseEventHandler VSDMouseDown;
    public event MouseEventHandler VSDMouseUp;

    #endregion

    /// <summary>
    /// Null means normal interactive use; every override and both properties check it before
    /// touching the service.
    /// </summary>
    private VSDITestService _testService = null;	// the test service used to record interactions
    /// <summary>
    /// Only read while a test service is set, in place of the live keyboard state; updated on each
    /// KeyDown and KeyUp, cleared on focus loss.
    /// </summary>
    private bool _ctrlDown = false;        // Indicates that the control key is pressed
    
    /// <summary>
    /// With no service set, redraw is always allowed; otherwise the service's answer is returned.
    /// </summary>
    public bool CanRedraw
    {
      get
      {
        if (_testService == null)
        {
          return true;
        }
        else
        {
          return _testService.CanRedraw;
        }
      }
    }

    /// <summary>
    /// A recorded or replayed key event with Control set makes this true even when the physical
    /// Ctrl key is not held, because the live state is ignored whenever a service is set.
    /// </summary>
    public bool CtrlKeyDown
    {
      get
      {
        if (_testService == null)
        {
          return (ModifierKeys & Keys.Control) != 0;
        }
        else
        {
          return _ctrlDown;
        }
      }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public VSDPictureBox()
    {
    }

    /// <summary>
    /// Raises the event directly, skipping both recording and the replay check.
    /// </summary>
    protected void VSDOnMouseMove(MouseEventArgs iMouseArgs)
    {
      if (VSDMouseMove != null) VSDMouseMove(this, iMouseArgs);
    }

    protected void VSDOnMouseDown(MouseEventArgs iMouseArgs)
    {
      if (VSDMouseDown != null) VSDMouseDown(this, iMouseArgs);
    }

    protected void VSDOnMouseUp(MouseEventArgs iMouseArgs)
    {
      if (VSDMouseUp != null) VSDMouseUp(this, iMouseArgs);
    }


    protected override void OnMouseMove(MouseEventArgs iMouseArgs)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("VSDOnMouseMove", iMouseArgs);
      }

      // The base handler runs before the replay check, so ordinary MouseMove subscribers still
      // fire during replay; only VSDMouseMove is suppressed.
      base.OnMouseMove(iMouseArgs);

      // Skip processin when replaying..
      if (_testService != null && _testService.TestMode == VSDTestMode.Replay)
      {
        return;
      }

      if (VSDMouseMove != null) VSDMouseMove(this, iMouseArgs);
    }
 
    protected override void OnMouseDown(MouseEventArgs iMouseArgs)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("VSDOnMouseDown", iMouseArgs);
      }

      base.OnMouseDown(iMouseArgs);

      // Skip processin when replaying..
      if (_testService != null && _testService.TestMode == VSDTestMode.Replay)
      {
        return;
      }

      if (VSDMouseDown != null) VSDMouseDown(this, iMouseArgs);
    }

    protected override void OnMouseUp(MouseEventArgs iMouseArgs)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("VSDOnMouseUp", iMouseArgs);
      }

      base.OnMouseUp(iMouseArgs);

      // Skip processin when replaying..
      if (_testService != null && _testService.TestMode == VSDTestMode.Replay)
      {
        return;
      }

      if (VSDMouseUp != null) VSDMouseUp(this, iMouseArgs);
    }

    protected override void OnDragDrop(DragEventArgs iDragEvent)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("OnDragDrop", iDragEvent);
      }

      base.OnDragDrop(iDragEvent);
    }

    protected override void OnDragEnter(DragEventArgs iDragEvent)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("OnDragEnter", iDragEvent);
      }

      base.OnDragEnter(iDragEvent);
    }

    protected override void OnDragLeave(EventArgs e)
    {
      if (_testService != null)
      {
        // Drag leave carries no drag data; the cast makes the params array hold one null element
        // instead of being null itself.
        _testService.RecordEvent("OnDragLeave", (object)null);
      }

      base.OnDragLeave(e);
    }

    protected override void OnDragOver(DragEventArgs iDragEvent)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("OnDragOver", iDragEvent);
      }

      base.OnDragOver(iDragEvent);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("OnKeyDown", e);
      }

      // Follows the Control flag of every key event, not only events for the Ctrl key.
      _ctrlDown = e.Control;
      base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      if (_testService != null)
      {
        _testService.RecordEvent("OnKeyUp", e);
      }

      _ctrlDown = e.Control;
      base.OnKeyUp(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      // Clearing here keeps Ctrl from staying set when the key is released while another control
      // has focus.
      _ctrlDown = false;
      base.OnLostFocus(e);
    }

    /// <summary>
    /// Replaces any previous service; recording starts with the next event.
    /// </summary>
    public void SetTestService(VSDITestService iTestService)
    {
      _testService = iTestService;
    }

    public void RemoveTestService()
    {
      _testService = null;
    }
  }
}
