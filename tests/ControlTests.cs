/*
 * xUnit tests drive VSDButton and VSDPictureBox through Recorder.Call, which invokes their
 * protected handlers by name as real input would. Each test then checks two things: what the
 * Recorder service received, and which events reached subscribers. xUnit builds a fresh
 * PictureBoxTests instance per test, so each test starts with a new box, recorder and logs of
 * raised event names and arguments. Several tests feed the recorded names and arguments back
 * through Call to show that a recording can be replayed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces.Tests
{
  public class ButtonTests
  {
    [Fact]
    public void ClickIsRecordedBeforeItsHandlersRun()
    {
      Recorder recorder = new Recorder();
      VSDButton button = new VSDButton();
      button.SetTestService(recorder);
      int seen = -1;
      // The handler stores how many events were recorded when it ran, so seen equal to 1 proves
      // the click was recorded first, and -1 would mean it never ran.
      button.Click += (s, e) => seen = recorder.Names.Count;

      Recorder.Call(button, "OnClick", EventArgs.Empty);

      Assert.Equal(new[] {"PerformClick"}, recorder.Names);
      Assert.Equal(1, seen);
    }

    [Fact]
    public void ClickWithoutServiceOrAfterRemoveReachesHandlersUnrecorded()
    {
      Recorder recorder = new Recorder();
      VSDButton button = new VSDButton();
      int clicks = 0;
      button.Click += (s, e) => clicks++;

      // The first click happens before any service is set, and the second after one is set and
      // removed; both reach the handler, and neither is recorded.
      Recorder.Call(button, "OnClick", EventArgs.Empty);
      button.SetTestService(recorder);
      button.RemoveTestService();
      Recorder.Call(button, "OnClick", EventArgs.Empty);

      Assert.Equal(2, clicks);
      Assert.Empty(recorder.Names);
    }
  }

  public class PictureBoxTests
  {
    /// <summary>
    /// Each name minus its first three characters is the Windows Forms handler called as input,
    /// such as "OnMouseMove"; the full name is what gets recorded and can be called on replay.
    /// </summary>
    private static readonly String[] _mouseNames = {"VSDOnMouseMove", "VSDOnMouseDown", "VSDOnMouseUp"};

    private Recorder _recorder = new Recorder();
    private VSDPictureBox _box = new VSDPictureBox();
    private List<String> _raised = new List<String>();
    private List<object> _raisedArgs = new List<object>();

    public PictureBoxTests()
    {
      _box.SetTestService(_recorder);
      _box.VSDMouseMove += (s, e) => Raised("VSDOnMouseMove", e);
      _box.VSDMouseDown += (s, e) => Raised("VSDOnMouseDown", e);
      _box.VSDMouseUp += (s, e) => Raised("VSDOnMouseUp", e);
      _box.DragEnter += (s, e) => Raised("OnDragEnter", e);
      _box.DragOver += (s, e) => Raised("OnDragOver", e);
      _box.DragDrop += (s, e) => Raised("OnDragDrop", e);
      _box.DragLeave += (s, e) => Raised("OnDragLeave", e);
    }

    private void Raised(String iName, object iArgs)
    {
      _raised.Add(iName);
      _raisedArgs.Add(iArgs);
    }

    private List<MouseEventArgs> MouseInput()
    {
      List<MouseEventArgs> sent = new List<MouseEventArgs>();
      foreach (String name in _mouseNames)
      {
        // X runs 3, 4, 5 across the three events, so each event carries distinct arguments.
        sent.Add(new MouseEventArgs(MouseButtons.Left, 1, sent.Count + 3, 7, 0));
        Recorder.Call(_box, name.Substring(3), sent[sent.Count - 1]);
      }
      return sent;
    }

    [Fact]
    public void MouseIsRecordedAndRaisesTheVSDEvents()
    {
      List<MouseEventArgs> sent = MouseInput();

      Assert.Equal(_mouseNames, _recorder.Names);
      // MouseEventArgs compares by reference, so this checks that the very objects sent were
      // recorded, each as the only argument of its event.
      Assert.Equal(sent, _recorder.Arguments.ConvertAll(a => (MouseEventArgs)Assert.Single(a)));
      Assert.Equal(_mouseNames, _raised);
      Assert.Equal(sent, _raisedArgs.ConvertAll(a => (MouseEventArgs)a));
    }

    [Fact]
    public void ReplayRecordsMouseWithoutRaisingAndTheRecordedNameRaisesOnce()
    {
      // In Replay mode, input is still expected to be recorded, but no VSD event may be raised.
      _recorder.TestMode = VSDTestMode.Replay;
      MouseInput();
      Assert.Equal(_mouseNames, _recorder.Names);
      Assert.Empty(_raised);

      for (int i = 0; i < _mouseNames.Length; i++)
      {
        Recorder.Call(_box, _recorder.Names[i], _recorder.Arguments[i]);
      }

      Assert.Equal(_mouseNames, _raised);
      // Still three, so raising the events by their recorded names records nothing new.
      Assert.Equal(_mouseNames.Length, _recorder.Names.Count);
    }

    [Fact]
    public void DragIsRecordedAndTheRecordedCallsRaiseItAgain()
    {
      DragEventArgs drag = new DragEventArgs(new DataObject("text"), 0, 1, 2, DragDropEffects.Copy, DragDropEffects.Copy);
      Recorder.Call(_box, "OnDragEnter", drag);
      Recorder.Call(_box, "OnDragOver", drag);
      Recorder.Call(_box, "OnDragDrop", drag);
      Recorder.Call(_box, "OnDragLeave", EventArgs.Empty);

      String[] names = {"OnDragEnter", "OnDragOver", "OnDragDrop", "OnDragLeave"};
      Assert.Equal(names, _recorder.Names);
      object[] sent = {drag};
      // OnDragLeave is expected to record a single null instead of the EventArgs it got, and the
      // replay below passes that null back.
      Assert.Equal(new[] {sent, sent, sent, new object[] {null}}, _recorder.Arguments);

      // The first pass already raised each drag event once, so the log is cleared to count only
      // the replay.
      _raised.Clear();
      for (int i = 0; i < names.Length; i++)
      {
        Recorder.Call(_box, _recorder.Names[i], _recorder.Arguments[i]);
      }
      Assert.Equal(names, _raised);
    }

    [Fact]
    public void KeysAreRecordedAndCtrlFollowsThemUntilFocusIsLost()
    {
      Recorder.Call(_box, "OnKeyDown", new KeyEventArgs(Keys.A | Keys.Control));
      Assert.True(_box.CtrlKeyDown);
      Recorder.Call(_box, "OnKeyUp", new KeyEventArgs(Keys.A));
      Assert.False(_box.CtrlKeyDown);
      Recorder.Call(_box, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
      Recorder.Call(_box, "OnLostFocus", EventArgs.Empty);
      Assert.False(_box.CtrlKeyDown);
      // Losing focus clears Ctrl but is not itself recorded.
      Assert.Equal(new[] {"OnKeyDown", "OnKeyUp", "OnKeyDown"}, _recorder.Names);

      // Without a service the real keyboard counts, and no key is pressed under Xvfb.
      _box.RemoveTestService();
      Recorder.Call(_box, "OnKeyDown", new KeyEventArgs(Keys.A | Keys.Control));
      Assert.False(_box.CtrlKeyDown);
    }

    [Fact]
    public void CanRedrawIsTrueWithoutServiceElseTheServiceAnswer()
    {
      // Recorder.CanRedraw starts false, and the box is expected to pass on the service's answer.
      Assert.False(_box.CanRedraw);
      _recorder.CanRedraw = true;
      Assert.True(_box.CanRedraw);
      _recorder.CanRedraw = false;
      _box.RemoveTestService();
      Assert.True(_box.CanRedraw);
    }
  }
}
