/*
 * Runs gunpowder's selector, blocks and matchers against the stub scene and checks the failures
 * they log through Debug.LogError, which the stub writes to standard error. Errors captures that
 * stream around one call, so a test can check that a mismatch logs one message and that a match
 * logs nothing. The scene is a static list that keeps every object ever made, and Find returns the
 * first object with the name, so each test gives its objects names no other test uses.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene and standard error are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GunpowderTests {
	readonly gunpowder spec = new gunpowder();
	
	// What Debug.LogError writes while the check runs.
	static string Errors (Action check) {
		// Console.Error is restored in the finally block, so a check that throws still does not
		// leave later tests writing into this log.
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try {
			check();
		}
		finally {
			Console.SetError(stderr);
		}
		// Trimming removes the line break WriteLine adds, so a check that logs nothing gives an
		// empty string for Assert.Empty.
		return log.ToString().Trim();
	}
	
	[Fact]
	public void SelectorFindsTheObjectOfTheName () {
		GameObject cube = new GameObject("cube");
		GameObject five = new GameObject("5");
		Assert.Same(cube, spec._.Invoke("cube").getGameObject());
		// A number selects the object whose name is that number's text, here "5".
		Assert.Same(five, spec._.Invoke(5).getGameObject());
		// An unknown name gives a selector whose game object is null rather than an exception.
		Assert.Null(spec._.Invoke("nothing by this name").getGameObject());
	}
	
	[Fact]
	public void MoveToPlacesTheObject () {
		GameObject crate = new GameObject("crate");
		spec._.Invoke("crate").moveTo(1, -2, 3);
		Assert.Equal(new Vector3(1, -2, 3), crate.transform.position);
	}
	
	[Fact]
	public void BlocksRunAndReturnTheirResult () {
		foreach (CompilerGenerated.BlockRunner block in new[] { spec.describe, spec.context, spec.it }) {
			Assert.Equal("ran", block.Invoke("a block", new CompilerGenerated.ValueBlock(() => "ran")));
		}
	}
	
	[Fact]
	public void ToEqualLogsOnlyAMismatch () {
		Assert.Equal("Expected 2 to equal 3", Errors(() => spec.expect.Invoke(2).toEqual(3)));
		// A float 3 and an int 3 count as equal, so nothing is logged.
		Assert.Empty(Errors(() => spec.expect.Invoke(3f).toEqual(3)));
		Assert.Equal("Expected 3 not to equal 3", Errors(() => spec.expect.Invoke(3).not().toEqual(3)));
		Assert.Empty(Errors(() => spec.expect.Invoke(2).not().toEqual(3)));
	}
	
	[Fact]
	public void ToHavePositionLogsExpectedAndActualPositions () {
		new GameObject("pin").transform.position = new Vector3(1, 2, 3);
		// Positions appear with one decimal because the stub Vector3 formats each coordinate with
		// F1.
		Assert.Equal("Expected pin to have position (4.0, 5.0, 6.0) but got (1.0, 2.0, 3.0)",
			Errors(() => spec.expect.Invoke(spec._.Invoke("pin")).toHavePosition(4, 5, 6)));
		Assert.Empty(Errors(() => spec.expect.Invoke(spec._.Invoke("pin")).toHavePosition(1, 2, 3)));
		Assert.Equal("Expected pin not to have position (1.0, 2.0, 3.0) but got (1.0, 2.0, 3.0)",
			Errors(() => spec.expect.Invoke(spec._.Invoke("pin")).not().toHavePosition(1, 2, 3)));
		Assert.Empty(Errors(() => spec.expect.Invoke(spec._.Invoke("pin")).not().toHavePosition(4, 5, 6)));
	}
	
	[Fact]
	public void ToBeVisibleFollowsTheRenderer () {
		GameObject lamp = new GameObject("lamp");
		lamp.renderer = new Renderer();
		Assert.Empty(Errors(() => spec.expect.Invoke(spec._.Invoke("lamp")).toBeVisible()));
		Assert.Equal("Expected lamp not to be visible", Errors(() => spec.expect.Invoke(spec._.Invoke("lamp")).not().toBeVisible()));
		lamp.renderer.enabled = false;
		Assert.Equal("Expected lamp to be visible", Errors(() => spec.expect.Invoke(spec._.Invoke("lamp")).toBeVisible()));
		Assert.Empty(Errors(() => spec.expect.Invoke(spec._.Invoke("lamp")).not().toBeVisible()));
	}
	
	[Fact]
	public void SelfTestPassesInItsScene () {
		GameObject box = new GameObject("box");
		GameObject ball = new GameObject("ball");
		ball.renderer = new Renderer();
		// The self-test is expected to move box to (4, 5, 6) and disable ball's renderer with none
		// of its expectations failing.
		Assert.Empty(Errors(() => new specs().Start()));
		Assert.Equal(new Vector3(4, 5, 6), box.transform.position);
		Assert.False(ball.renderer.enabled);
	}
}
