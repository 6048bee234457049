// Stands in for Boo.Lang.Runtime.RuntimeServices (Boo.Lang.dll), the late-bound operations that
// compiled UnityScript calls: `+` on untyped values, `==`, truth tests, casts and unboxing.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// `+` with a string on either side joins the two texts (null adds nothing).
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		// Untyped `+`: text when either side is text, the wider number when both are numbers,
		// else the operand type's own `+` (vectors and the like).
		public static object op_Addition(object lhs, object rhs)
		{
			if (lhs is string || rhs is string || lhs is char || rhs is char)
			{
				return string.Concat(lhs, rhs);
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				switch (Wider(lhs, rhs))
				{
					case TypeCode.Double:
						return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) + Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
					case TypeCode.Single:
						return Convert.ToSingle(lhs, CultureInfo.InvariantCulture) + Convert.ToSingle(rhs, CultureInfo.InvariantCulture);
					case TypeCode.Int64:
						return Convert.ToInt64(lhs, CultureInfo.InvariantCulture) + Convert.ToInt64(rhs, CultureInfo.InvariantCulture);
					default:
						return Convert.ToInt32(lhs, CultureInfo.InvariantCulture) + Convert.ToInt32(rhs, CultureInfo.InvariantCulture);
				}
			}
			if (lhs != null && rhs != null)
			{
				MethodInfo op = FindOperator("op_Addition", lhs.GetType(), rhs.GetType());
				if (op != null)
				{
					return op.Invoke(null, new object[] { lhs, rhs });
				}
			}
			throw new InvalidOperationException("Operator '+' cannot be used on " + TypeName(lhs) + " and " + TypeName(rhs) + ".");
		}

		// Untyped `==`: the same object, equal numbers whatever their types, or the operand
		// type's own `==` (which lets a destroyed engine object equal null).
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			}
			Type lhsType = lhs == null ? null : lhs.GetType();
			Type rhsType = rhs == null ? null : rhs.GetType();
			MethodInfo op = FindOperator("op_Equality", lhsType ?? rhsType, rhsType ?? lhsType);
			if (op != null)
			{
				return (bool)op.Invoke(null, new object[] { lhs, rhs });
			}
			if (lhs == null || rhs == null)
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

		// Untyped truth: null, false, zero and the empty text are false; an object whose type
		// converts itself to bool (an engine object) answers for itself; anything else is true.
		public static bool ToBool(object value)
		{
			if (value == null)
			{
				return false;
			}
			if (value is bool flag)
			{
				return flag;
			}
			if (value is string text)
			{
				return text.Length > 0;
			}
			if (IsNumber(value))
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			}
			MethodInfo op = FindConversion(value.GetType(), typeof(bool));
			if (op != null)
			{
				return (bool)op.Invoke(null, new object[] { value });
			}
			return true;
		}

		public static int UnboxInt32(object value)
		{
			if (value is int number)
			{
				return number;
			}
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		// Untyped cast: the value itself when it already is of the type, numbers converted between
		// numeric types, a collection made into a UnityScript Array, else the types' own conversion.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			if (IsNumber(value) && (IsNumberType(toType) || toType == typeof(bool)))
			{
				// A fraction is dropped, as a cast to a whole-number type drops it.
				if ((value is float || value is double) && toType != typeof(float) && toType != typeof(double) && toType != typeof(decimal))
				{
					value = Math.Truncate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
				}
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			}
			if (toType == typeof(UnityScript.Lang.Array) && value is System.Collections.ICollection)
			{
				return new UnityScript.Lang.Array((System.Collections.IEnumerable)value);
			}
			MethodInfo op = FindConversion(value.GetType(), toType);
			if (op != null)
			{
				return op.Invoke(null, new object[] { value });
			}
			throw new InvalidCastException("Cannot cast from " + TypeName(value) + " to " + toType.FullName + ".");
		}

		private static bool IsNumber(object value)
		{
			return value != null && IsNumberType(value.GetType());
		}

		private static bool IsNumberType(Type type)
		{
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return !type.IsEnum;
				default:
					return false;
			}
		}

		private static TypeCode Wider(object lhs, object rhs)
		{
			TypeCode a = Type.GetTypeCode(lhs.GetType());
			TypeCode b = Type.GetTypeCode(rhs.GetType());
			if (a == TypeCode.Double || b == TypeCode.Double || a == TypeCode.Decimal || b == TypeCode.Decimal)
			{
				return TypeCode.Double;
			}
			if (a == TypeCode.Single || b == TypeCode.Single)
			{
				return TypeCode.Single;
			}
			if (a == TypeCode.Int64 || b == TypeCode.Int64 || a == TypeCode.UInt64 || b == TypeCode.UInt64 || a == TypeCode.UInt32 || b == TypeCode.UInt32)
			{
				return TypeCode.Int64;
			}
			return TypeCode.Int32;
		}

		// A user-defined binary operator declared on either operand type (or its bases) that takes both.
		private static MethodInfo FindOperator(string name, Type lhs, Type rhs)
		{
			foreach (Type owner in new Type[] { lhs, rhs })
			{
				foreach (MethodInfo method in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if (method.Name != name)
					{
						continue;
					}
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 2 && parameters[0].ParameterType.IsAssignableFrom(lhs) && parameters[1].ParameterType.IsAssignableFrom(rhs))
					{
						return method;
					}
				}
			}
			return null;
		}

		// A user-defined implicit or explicit conversion from one type to the other.
		private static MethodInfo FindConversion(Type from, Type to)
		{
			foreach (Type owner in new Type[] { from, to })
			{
				foreach (MethodInfo method in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if ((method.Name != "op_Implicit" && method.Name != "op_Explicit") || !to.IsAssignableFrom(method.ReturnType))
					{
						continue;
					}
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(from))
					{
						return method;
					}
				}
			}
			return null;
		}

		private static string TypeName(object value)
		{
			return value == null ? "null" : value.GetType().FullName;
		}
	}
}
