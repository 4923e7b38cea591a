// The delegate types that the UnityScript compiler emitted beside gunpowder.cs for its callables.
namespace CompilerGenerated {
	public delegate Selector SelectorFactory (object selector);
	
	public delegate object BlockRunner (object name, object func);
	
	public delegate Matcher MatcherFactory (object actual);
	
	public delegate void Block ();
	
	public delegate object ValueBlock ();
}
