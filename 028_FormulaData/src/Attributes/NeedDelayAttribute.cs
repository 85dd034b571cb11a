/*
 * Pairs a DelayType with a delay in milliseconds; it has no AttributeUsage, so by default it fits
 * any target but only once per target.
 */
using Formula.Data.Models;
using System;

namespace Formula.Data.Attributes
{

    public class NeedDelayAttribute : Attribute
    {
        public NeedDelayAttribute(DelayType delayType, uint delayMillisecond)
        {
            DelayType = delayType;
            DelayMillisecond = delayMillisecond;
        }

        public DelayType DelayType { get; }

        public uint DelayMillisecond { get; }
    }
}
