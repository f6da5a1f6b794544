/*
 * Defines an internal attribute holding a byte array of flags, built either from one byte or from
 * a supplied array.
 */
namespace System.Runtime.CompilerServices
{
    using System;

    [AttributeUsage(AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte value)
        {
            // Wraps the single byte in a one-element array.
            NullableFlags = new[] { value };
        }

        public NullableAttribute(byte[] value)
        {
            // Keeps the caller's array reference itself, so a null argument leaves the field null.
            NullableFlags = value;
        }
    }
}
