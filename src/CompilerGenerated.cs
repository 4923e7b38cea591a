// The delegate types that the UnityScript compiler emitted beside gunpowder.cs for its callables.
namespace CompilerGenerated {
	public delegate Selector i (object selector);
	
	public delegate object j (object name, object func);
	
	public delegate Matcher k (object actual);
	
	public delegate void l ();
	
	public delegate object m ();
}
