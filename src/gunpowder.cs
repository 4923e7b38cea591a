/*
 * A small spec runner for Unity scenes: a MonoBehaviour subclass calls describe, context and it
 * with a label and a block, and each call runs the block at once. Nesting is therefore plain
 * nested calls, and the labels are ignored. Inside a block, _ looks up a game object by name and
 * wraps it in a Selector. expect wraps a value in a Matcher whose checks call Debug.LogError on a
 * mismatch instead of throwing, so later checks in the same pass still run. Scene state is shared
 * by all blocks: a position or renderer change made in one spec stays in place for the specs after
 * it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Selector {
	/// <summary>
	/// Holds whatever GameObject.Find returned for the name; Unity returns null when no active
	/// object has that name.
	/// </summary>
	public object _gameObject = null;
	public Selector (object selector) {
		// A selector that is not a string is coerced to a string through the runtime before the
		// lookup.
		object name = selector is string ? selector : RuntimeServices.Coerce(selector, typeof(string));
		_gameObject = GameObject.Find((string)name);
	}
	

	public virtual void  moveTo (object x, object y, object z) {
		// Each coordinate is unboxed to float, so callers may pass ints, as in moveTo(0, 3, 5).
		Vector3 destination = new Vector3( RuntimeServices.UnboxSingle(x), RuntimeServices.UnboxSingle(y), RuntimeServices.UnboxSingle(z) );
		// The transform is fetched dynamically and its position is set; the transform is then
		// reported back through PropagateValueTypeChanges under the member name transform.
		object trans = UnityRuntimeServices.GetProperty(_gameObject, "transform");
		RuntimeServices.SetProperty(trans, "position", destination);
		UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange [] {
		new UnityRuntimeServices.MemberValueTypeChange(_gameObject, "transform", trans) }));
	}
	

	[Boo.Lang.DuckTyped()]
	public virtual object getGameObject () {
		// Matcher calls this method by name to unwrap a Selector, so renaming it breaks that
		// unwrap.
		return _gameObject;
	}

}

[System.Serializable]
public class Matcher {
	
	public object _actual = null;
	/// <summary>
	/// Starts as false; not() sets it to true and nothing here clears it, so one Matcher serves
	/// either a plain check chain or a negated one.
	/// </summary>
	public object _negate = null;
	
	public Matcher (object actual) {
		// This is an exact type test. A Selector is unwrapped to its GameObject, so
		// expect(_("box")).toEqual(GameObject.Find("box")) compares two game objects; a subclass
		// of Selector would not be unwrapped.
		if (actual.GetType() == typeof(Selector)) {
			_actual = UnityRuntimeServices.Invoke(actual, "getGameObject", new object[0], typeof(MonoBehaviour));
		}
		else {
			_actual = actual;
		}
		_negate = false;
	}
	

	public virtual void  toEqual (object expected) {
		if (RuntimeServices.ToBool(_negate)) {
			// Equality goes through the runtime's dynamic operator, so expect(1).toEqual(1)
			// passes; a failure only writes to the log.
			if (RuntimeServices.EqualityOperator(_actual, expected)) {
				Debug.LogError((("Expected " + _actual) + " not to equal ") + expected);
			}
		}
		else {
			if (!RuntimeServices.EqualityOperator(_actual, expected)) {
				Debug.LogError((("Expected " + _actual) + " to equal ") + expected);
			}
		}
	}
	

	public virtual void  toHavePosition (object expectedX, object expectedY, object expectedZ) {
		Vector3 actual = (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "transform"), "position");
		Vector3 expected = new Vector3( RuntimeServices.UnboxSingle(expectedX), RuntimeServices.UnboxSingle(expectedY), RuntimeServices.UnboxSingle(expectedZ) );
		if (RuntimeServices.ToBool(_negate)) {
			// The distance must be exactly 0, so a position of (1, 2, 3.0001) counts as a mismatch
			// against (1, 2, 3).
			if (Vector3.Distance(actual, expected) == 0) {
				Debug.LogError((((("Expected " + UnityRuntimeServices.GetProperty(_actual, "name")) + " not to have position ") + expected) + " but got ") + actual);
			}
		}
		else {
			if (Vector3.Distance(actual, expected) != 0) {
				Debug.LogError((((("Expected " + UnityRuntimeServices.GetProperty(_actual, "name")) + " to have position ") + expected) + " but got ") + actual);
			}
		}
	}
	

	public virtual void  toBeVisible () {
		if (RuntimeServices.ToBool(_negate)) {
			// Visibility here means the renderer's enabled flag, not whether any camera actually
			// sees the object.
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled"))) {
				Debug.LogError((("Expected " + UnityRuntimeServices.GetProperty(_actual, "name")) + " not to be visible"));
			}
		}
		else {
			if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled"))) {
				Debug.LogError((("Expected " + UnityRuntimeServices.GetProperty(_actual, "name")) + " to be visible"));
			}
		}
	}
	

	/// <summary>
	/// Returns the same instance so that calls chain, as in expect(3).not().toEqual(1).
	/// </summary>
	public virtual Matcher  not () {
		_negate = true;
		return this;
	}
}

[System.Serializable]
public class gunpowder : MonoBehaviour {
	public CompilerGenerated.SelectorFactory _;
	
	public CompilerGenerated.BlockRunner context;
	
	public CompilerGenerated.BlockRunner describe;
	
	public CompilerGenerated.BlockRunner it;
	
	public CompilerGenerated.MatcherFactory expect;
	
	/// <summary>
	/// Each delegate field is bound to its runner method, which is how subclasses reach them
	/// through describe.Invoke(...), expect.Invoke(...) and the others.
	/// </summary>
	public gunpowder () {
		_ = new CompilerGenerated.SelectorFactory(
			CreateSelector
		);
		context = new CompilerGenerated.BlockRunner(
			RunContext
		);
		describe = new CompilerGenerated.BlockRunner(
			RunDescribe
		);
		it = new CompilerGenerated.BlockRunner(
			RunIt
		);
		expect = new CompilerGenerated.MatcherFactory(
			CreateMatcher
		);
	}
	

	public virtual void Main () {
	}
	
	internal Selector  CreateSelector (object selector) {
		return new Selector(selector);
	}
	

	[Boo.Lang.DuckTyped()]
	internal object RunContext (object name, object func) {
		// The name is unused; the block is invoked with no arguments and its result is returned,
		// which lets ValueBlock bodies pass a value back up.
		return RuntimeServices.InvokeCallable(func, new object[0]);
	}
	

	[Boo.Lang.DuckTyped()]
	internal object RunDescribe (object name, object func) {
		// Same behaviour as RunContext; describe adds no grouping or isolation of its own.
		return RuntimeServices.InvokeCallable(func, new object[0]);
	}
	

	[Boo.Lang.DuckTyped()]
	internal object RunIt (object name, object func) {
		// Same behaviour again; a failing check inside the block logs and returns, so it does not
		// stop sibling specs.
		return RuntimeServices.InvokeCallable(func, new object[0]);
	}
	

	internal Matcher  CreateMatcher (object actual) {
		return new Matcher(actual);
	}
}

[System.Serializable]
public class specs : gunpowder {
	public specs () {
	}
	
	/// <summary>
	/// Unity calls Start when the component starts; the whole tree runs then, in source order.
	/// </summary>
	public virtual void  Start () {
		describe.Invoke("gunpowder", 
			new CompilerGenerated.Block(() => {
				describe.Invoke("selector", 
					new CompilerGenerated.Block(() => {
						it.Invoke("can find the game object", 
							new CompilerGenerated.Block(() => {
								expect.Invoke(
									_.Invoke("box")
								).toEqual(
									GameObject.Find("box")
								);
							})
						);
						describe.Invoke("actions", 
							new CompilerGenerated.ValueBlock(() => {
								return describe.Invoke("moveTo", 
									new CompilerGenerated.Block(() => {
										// Moves the box, then reads each axis back through a fresh
										// lookup by name and compares it with the values passed
										// in.
										_.Invoke("box").moveTo(0, 3, 5);
										expect.Invoke(
											UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_.Invoke("box").getGameObject(), "transform"), "position"), "x")
										).toEqual(
											0
										);
										expect.Invoke(
											UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_.Invoke("box").getGameObject(), "transform"), "position"), "y")
										).toEqual(
											3
										);
										expect.Invoke(
											UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(_.Invoke("box").getGameObject(), "transform"), "position"), "z")
										).toEqual(5);
									})
								);
							})
						);
					})
				);
				describe.Invoke("matchers", 
					new CompilerGenerated.Block(() => {
						describe.Invoke("toEqual", 
							new CompilerGenerated.Block(() => {
								it.Invoke("equals", 
										new CompilerGenerated.Block(() => {
											expect.Invoke(1).toEqual(1);
										})
									);
								it.Invoke("does not equal", 
										new CompilerGenerated.Block(() => {
											// 3 differs from 1, so the negated check logs nothing.
											expect.Invoke(3).not().toEqual(1);
										})
									);
							})
						);
						describe.Invoke("toHavePosition", 
							new CompilerGenerated.Block(() => {
								it.Invoke("has the correct position", 
									new CompilerGenerated.Block(() => {
										object box = _.Invoke("box").getGameObject();
										object trans = UnityRuntimeServices.GetProperty(box, "transform");
										// The position is set to (1, 2, 3) so the positive check
										// below has a known value; it stays there for the
										// following spec.
										RuntimeServices.SetProperty(trans, "position", new Vector3(1, 2, 3));
										UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[] {
											new UnityRuntimeServices.MemberValueTypeChange(box, "transform", trans) }));
										expect.Invoke(_.Invoke("box")).toHavePosition(1, 2, 3);
									})
								);
								it.Invoke("does not have correct position", 
									new CompilerGenerated.Block(() => {
										object box = _.Invoke("box").getGameObject();
										object trans = UnityRuntimeServices.GetProperty(box, "transform");
										RuntimeServices.SetProperty(trans, "position", new Vector3(4, 5, 6));
										UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[] {
											new UnityRuntimeServices.MemberValueTypeChange(box, "transform", trans) }));
										// The box now sits at (4, 5, 6); its distance to (1, 2, 3)
										// is about 5.2, which is nonzero, so the negated check
										// logs nothing.
										expect.Invoke(
											_.Invoke("box")
										).not().toHavePosition(1, 2, 3);
									})
								);
							})
						);
						describe.Invoke("toBeVisible", 
							new CompilerGenerated.Block(() => {
								it.Invoke("is visible", 
									new CompilerGenerated.Block(() => {
										object ball = _.Invoke("ball").getGameObject();
										object renderer = UnityRuntimeServices.GetProperty(ball, "renderer");
										// Enabling the ball's renderer makes toBeVisible pass; the
										// next spec disables it, and it stays off after the run.
										RuntimeServices.SetProperty(renderer, "enabled", true);
										UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[] {
											new UnityRuntimeServices.MemberValueTypeChange(ball, "renderer", renderer) }));
										expect.Invoke(
											_.Invoke("ball")
										).toBeVisible();
									})
								);
								it.Invoke("is not visible", 
									new CompilerGenerated.Block(() => {
										object ball = _.Invoke("ball").getGameObject();
										object renderer = UnityRuntimeServices.GetProperty(ball, "renderer");
										// With the renderer disabled, the negated visibility check
										// below logs nothing.
										RuntimeServices.SetProperty(renderer, "enabled", false);
										UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[] {
											new UnityRuntimeServices.MemberValueTypeChange(ball, "renderer", renderer) }));
										expect.Invoke(
											_.Invoke("ball")
										).not().toBeVisible();
									})
								);
							})
						);
					})
				);
			})
			);
	}
	

	public override void Main () {
	}
}
