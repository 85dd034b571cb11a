/*
 * Tags an enum field with the bridge method name that GamePadHandler reads back through
 * reflection.
 */
using System;

namespace Formula.Controller.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class NativeMethodNameAttribute : Attribute
    {
        public NativeMethodNameAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; }
    }
}
