/*
 * A marker attribute for methods only; it carries no data and is not inherited by overrides.
 */
using System;

[AttributeUsage(AttributeTargets.Method, Inherited = false)]
public class ExposedToAnalyticsAttribute : Attribute {
}
