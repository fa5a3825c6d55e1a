/*
 * Exception thrown by the slot accessors, with one constructor for each combination of requested
 * type, index and slot type they report.
 */
namespace Assets.Scripts.Application
{
    using System;

    /// <summary>
    /// Derives from ArgumentException, so a catch of that type also catches slot mismatches.
    /// </summary>
    public class SequenceArgException : ArgumentException
    {
        public SequenceArgException(Type type) : base("Request type is invalid. Type: <" + type.Name + ">")
        {
        }

        public SequenceArgException(Int32 index) : base("Request type is invalid at index: " + index)
        {
        }

        public SequenceArgException(Type type, Int32 index) : base("Request type is invalid at index: " + index + " Type: <" + type.Name + ">")
        {
        }

        /// <summary>
        /// Messages use Type.Name, so float appears as Single and generic types as names like
        /// List`1.
        /// </summary>
        public SequenceArgException(Type type, Int32 index, Type actualType) : base("Request type is invalid at index: " + index + " Actual type: <" + actualType.Name + "> != Request type: <" + type.Name + ">")
        {
        }

        public SequenceArgException(Type type, Type actualType) : base("Request type is invalid. Actual type: <" + actualType.Name + "> != Request type: <" + type.Name + ">")
        {
        }
    }
}
