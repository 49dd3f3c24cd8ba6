/*
 * Reinterprets memory as another element type without copying: CreateReadOnlySpan views length TTo
 * items starting at buffer, and Add steps elementOffset TTo-sized elements from a reinterpreted
 * reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Preserved
{
    internal sealed class MemoryExtensions
    {
        internal static ReadOnlySpan<TTo> CreateReadOnlySpan<TFrom, TTo>(in TFrom buffer, int length)
        {
            return MemoryMarshal.CreateReadOnlySpan(ref Unsafe.As<TFrom, TTo>(ref Unsafe.AsRef(in buffer)), length);
        }

        internal static ref TTo Add<TFrom, TTo>(ref TFrom source, int elementOffset)
        {
            return ref Unsafe.Add(ref Unsafe.As<TFrom, TTo>(ref source), elementOffset);
        }
    }
}
