/*
 * Attribute that takes a type and stores nothing, so its only effect is being present on a member.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute (Type type)
	{
	}
}
