/*
 * Calls script classes directly in this process, without the host. One test checks the Logo
 * texture against entries of its colour table; the other checks that the unqualified Debug prints
 * only while UnityEngine.Debug.isDebugBuild is true.
 */
using System;
using System.IO;
using fenteLix.Unity.Util;
using Xunit;

public class ScriptTests {
	[Fact]
	public void LogoTextureIsBuiltFromTheColourTable () {
		UnityEngine.Texture2D texture = Logo.Texture;
		UnityEngine.Color first = texture.GetPixel(0, 0); // "FF8080FF"
		Assert.Equal((1f, 128 / 255f, 128 / 255f, 1f), (first.r, first.g, first.b, first.a));
		UnityEngine.Color pink = texture.GetPixel(3, 0); // "FFFF8080"
		Assert.Equal((1f, 1f, 128 / 255f, 128 / 255f), (pink.r, pink.g, pink.b, pink.a));
		UnityEngine.Color clear = texture.GetPixel(11, 3); // "FF000000"
		Assert.Equal((1f, 0f, 0f, 0f), (clear.r, clear.g, clear.b, clear.a));
		Assert.Equal(0f, texture.GetPixel(0, 15).a);
		// A second read must return the same texture object.
		Assert.Same(texture, Logo.Texture);
	}

	[Fact]
	public void DebugSpeaksOnlyInADevelopmentBuild () {
		TextWriter output = Console.Out, error = Console.Error;
		StringWriter log = new StringWriter(), errors = new StringWriter();
		Console.SetOut(log);
		Console.SetError(errors);
		try {
			Debug.Log("shown");
			Debug.Log("shown too", null);
			Debug.LogError("failed");
			UnityEngine.Debug.isDebugBuild = false;
			Debug.Log("hidden");
			Debug.Log("hidden too", null);
			Debug.LogError("hidden error");
		} finally {
			// These are restored in finally because the flag and the console writers are
			// process-wide and shared by every test in the run.
			UnityEngine.Debug.isDebugBuild = true;
			Console.SetOut(output);
			Console.SetError(error);
		}
		Assert.Equal("shown\nshown too\n", log.ToString());
		Assert.Equal("failed\n", errors.ToString());
	}
}
