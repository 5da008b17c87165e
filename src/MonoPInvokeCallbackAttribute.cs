/*
 * Attribute whose constructor takes a Type and does not use it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
