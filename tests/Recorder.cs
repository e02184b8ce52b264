using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.quavanex.alsavel.codegen.Infra.Interfaces.Tests
{
  /// <summary>
  /// The tests' own test service: keeps each recorded event and the name each dialog had when it
  /// was registered.
  /// </summary>
  public class Recorder : VSDITestService2
  {
    public List<String> Names = new List<String>();
    public List<object[]> Arguments = new List<object[]>();
    public List<String> Registered = new List<String>();

    public VSDTestMode TestMode { get; set; } = VSDTestMode.Record;

    public bool CanRedraw { get; set; }

    public void RecordEvent(String iMethodName, params object[] iArguments)
    {
      Names.Add(iMethodName);
      Arguments.Add(iArguments);
    }

    public void RegisterForm(VSDDialog iDialogBox)
    {
      Registered.Add(iDialogBox.Name);
    }

    /// <summary>
    /// Calls a protected method by name, as Windows Forms does on real input and a replay does
    /// with a recorded name.
    /// </summary>
    public static void Call(object iControl, String iMethodName, params object[] iArguments)
    {
      iControl.GetType().GetMethod(iMethodName, BindingFlags.Instance | BindingFlags.NonPublic)
        .Invoke(iControl, iArguments);
    }
  }
}
