/*
 * Builds a dialog holding a steel-blue picture box and a Close button, then runs it until closed.
 * One Program instance serves as the test service for the dialog class and for both controls. It
 * prints each recorded event and each registered dialog to the console, always answers Record for
 * the mode, and always allows redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Infra.Interfaces.Example
{
  /// <summary>
  /// Does a harness's part for one dialog: this recorder prints each event that the controls
  /// record and each dialog that registers.
  /// </summary>
  public class Program : VSDITestService2
  {
    public VSDTestMode TestMode { get { return VSDTestMode.Record; } }

    public bool CanRedraw { get { return true; } }

    public void RecordEvent(String iMethodName, params object[] iArguments)
    {
      // Each argument goes through Describe, so a recorded mouse-down at 3,7 prints "recorded
      // VSDOnMouseDown(Left at 3,7)".
      Console.WriteLine("recorded " + iMethodName + "(" + String.Join(", ", Array.ConvertAll(iArguments, Describe)) + ")");
    }

    public void RegisterForm(VSDDialog iDialogBox)
    {
      Console.WriteLine("registered a " + iDialogBox.GetType().Name);
    }

    private static String Describe(object iArgument)
    {
      MouseEventArgs mouse = iArgument as MouseEventArgs;
      if (mouse != null)
      {
        return mouse.Button + " at " + mouse.X + "," + mouse.Y;
      }
      // Null arguments print as "null", since calling ToString on them would throw.
      return iArgument == null ? "null" : iArgument.ToString();
    }

    [STAThread]
    public static void Main()
    {
      Program recorder = new Program();
      // This must come before the dialog is built, because the dialog tests expect a dialog to
      // register with the service while it is being constructed.
      VSDDialog.SetTestService(recorder);

      VSDDialog dialog = new VSDDialog();
      dialog.Text = "VSD example";
      VSDPictureBox pictureBox = new VSDPictureBox();
      pictureBox.BackColor = Color.SteelBlue;
      pictureBox.Dock = DockStyle.Fill;
      pictureBox.VSDMouseDown += (s, e) => Console.WriteLine("VSDMouseDown at " + e.X + "," + e.Y);
      pictureBox.SetTestService(recorder);
      VSDButton button = new VSDButton();
      button.Text = "Close";
      button.Dock = DockStyle.Bottom;
      button.Click += (s, e) => dialog.Close();
      button.SetTestService(recorder);
      dialog.Controls.Add(pictureBox);
      dialog.Controls.Add(button);

      Application.Run(dialog);
      // This runs only after Application.Run returns, once the dialog has closed.
      Console.WriteLine("IsClosed: " + dialog.IsClosed);
    }
  }
}
