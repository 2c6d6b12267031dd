/*
 * Declares an element contract with a settable number and phase string.
 */
using System;

namespace Unit.Dorsaro
{
    public interface IElement
    {
        Int32 Number { get; set; }
        String Phase { get; set; }
    }
}
