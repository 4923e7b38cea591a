// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime), which no registry serves: the
// conversions and late-bound calls that gunpowder.cs makes, done by reflection.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang {
	[AttributeUsage(AttributeTargets.Method)]
	public class DuckTypedAttribute : Attribute {
	}
}

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static object Coerce (object value, Type toType) {
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
		
		public static float UnboxSingle (object value) {
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
		
		public static void SetProperty (object target, string name, object value) {
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null) {
				property.SetValue(target, value);
			}
			else {
				target.GetType().GetField(name).SetValue(target, value);
			}
		}
		
		public static bool ToBool (object value) {
			return value is bool ? (bool)value : value != null;
		}
		
		public static bool EqualityOperator (object lhs, object rhs) {
			if (IsNumber(lhs) && IsNumber(rhs)) {
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return object.Equals(lhs, rhs);
		}
		
		public static object InvokeCallable (object callable, object[] args) {
			return ((Delegate)callable).DynamicInvoke(args);
		}
		
		static bool IsNumber (object value) {
			TypeCode code = Convert.GetTypeCode(value);
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}
