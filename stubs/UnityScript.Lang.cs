// Stand-in for the UnityScript runtime (UnityScript.Lang), which no registry serves: the
// late-bound member access and value-type write-back that compiled UnityScript calls.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		public static object GetProperty (object target, string name) {
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}
		
		public static object Invoke (object target, string name, object[] args, Type scriptBaseType) {
			return target.GetType().GetMethod(name).Invoke(target, args);
		}
		
		public static void PropagateValueTypeChanges (ValueTypeChange[] changes) {
			foreach (ValueTypeChange change in changes) {
				change.Propagate();
			}
		}
		
		public abstract class ValueTypeChange {
			public abstract void Propagate ();
		}
		
		public class MemberValueTypeChange : ValueTypeChange {
			readonly object target;
			readonly string member;
			readonly object value;
			
			public MemberValueTypeChange (object target, string member, object value) {
				this.target = target;
				this.member = member;
				this.value = value;
			}
			
			// A reference value, such as a Transform, already holds the change; only a copied
			// value type has to be written back.
			public override void Propagate () {
				if (value is ValueType) {
					RuntimeServices.SetProperty(target, member, value);
				}
			}
		}
	}
}
