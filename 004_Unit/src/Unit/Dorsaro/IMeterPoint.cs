/*
 * Meter point contract: NumElements and Elements are set separately, and nothing here keeps them
 * matched.
 */
using System;
using System.Collections.Generic;

namespace Unit.Dorsaro
{
    public interface IMeterPoint
    {
        String Phases { get; set; }
        Int32 Number { get; set; }
        Int32 NumElements { get; set; }
        List<IElement> Elements { get; set; }
    }
}
