/*
 * Resolves the PropertyInfo that a lambda such as () => x.Name reads, letting callers name a
 * property without a string.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DorreNix.Core.Assist
{
	public static class PropertySupport
	{
		/// <summary>
		/// The property that an expression such as () => node.FileData reads.
		/// </summary>
		public static PropertyInfo ExtractPropertyInfo<T> (Expression<Func<T>> propertyExpression)
		{
			var member = propertyExpression.Body as MemberExpression;
			// A field read or a method call leaves this null, so the next line throws.
			var property = member == null ? null : member.Member as PropertyInfo;
			if (property == null)
				throw new ArgumentException ("The expression does not read a property.", "propertyExpression");
			return property;
		}
	}
}
