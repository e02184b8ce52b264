/*
 * These tests cover the service set statically on VSDDialog. Dispose clears it after each test so
 * that a recorder never carries over to another test.
 */
using System;
using Xunit;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces.Tests
{
  public class DialogTests : IDisposable
  {
    public void Dispose()
    {
      VSDDialog.SetTestService(null);
    }

    [Fact]
    public void EachNewDialogIsRegisteredOnceBeforeItsLayoutOnlyWithAService()
    {
      Recorder recorder = new Recorder();
      VSDDialog.SetTestService(recorder);
      VSDDialog dialog = new VSDDialog();
      Assert.Equal("VSDDialog", dialog.Name);
      // The recorded name differs from the final "VSDDialog", so registration happens before the
      // dialog's name is assigned.
      Assert.NotEqual("VSDDialog", Assert.Single(recorder.Registered));

      VSDDialog.SetTestService(null);
      new VSDDialog().Dispose();
      Assert.Single(recorder.Registered);
      dialog.Dispose();
    }

    [Fact]
    public void IsClosedTurnsTrueOnCloseEvenWhenTheCloseIsCancelled()
    {
      using (VSDDialog dialog = new VSDDialog(), kept = new VSDDialog())
      {
        dialog.Show();
        Assert.False(dialog.IsClosed);
        dialog.Close();
        Assert.True(dialog.IsClosed);

        // With the close cancelled, IsClosed still turns true while the dialog stays visible.
        kept.FormClosing += (s, e) => e.Cancel = true;
        kept.Show();
        kept.Close();
        Assert.True(kept.IsClosed);
        Assert.True(kept.Visible);
      }
    }
  }
}
