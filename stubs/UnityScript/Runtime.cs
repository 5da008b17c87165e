// Stands in for Boo.Lang.Runtime.RuntimeServices (the Boo runtime's dynamic operators).
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if (lhs == null)
			{
				return rhs.Equals(null);
			}
			if (rhs == null)
			{
				return lhs.Equals(null);
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return lhs.Equals(rhs);
		}

		public static bool op_Equality(System.Array lhs, System.Array rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}
			if (lhs == null || rhs == null || lhs.Length != rhs.Length)
			{
				return false;
			}
			for (int i = 0; i < lhs.Length; i++)
			{
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i)))
				{
					return false;
				}
			}
			return true;
		}

		public static object op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			return Convert.ChangeType(value, toType);
		}

		static bool IsNumber(object value)
		{
			return value is IConvertible && Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal;
		}
	}
}
