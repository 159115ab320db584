using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[Collection("Engine")]
public class InterfaceTests
{
	ITestOutputHelper o; public InterfaceTests(ITestOutputHelper o){this.o=o;}
	[Fact]
	public void Dbg()
	{
		Host.Reset();
		Host.Logged += s => o.WriteLine(s);
		Scenes.RegisterAll();
		Host.LoadScene("splash");
		foreach (var r in Object.FindObjectsOfType<RegisterToCanvasPFXManager>()) o.WriteLine(r.name + " " + r.registerType + " " + r.registerAs);
		Host.Step();
		var f = typeof(CanvasPFXManager).GetField("frontCanvas", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
		foreach (var m in Object.FindObjectsOfType<CanvasPFXManager>()) o.WriteLine("mgr " + m.name + " " + f.GetValue(m));
		var tc = typeof(RegisterToCanvasPFXManager).GetField("thisCanvas", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
		foreach (var r in Object.FindObjectsOfType<RegisterToCanvasPFXManager>()) o.WriteLine(r.name + " " + tc.GetValue(r) + " " + r.GetComponent<Canvas>());
	}
}
