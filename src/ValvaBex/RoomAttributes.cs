/*
 * Pairs a room's name with its property attribute handle. StateDictionary.AddRooms fills both, and
 * StateDictionary's disposal disposes each of them, which releases the handle's reference.
 */
using System;

namespace ValvaBex
{
    public class RoomAttributes : IDisposable
    {
        public string Name;

        /// <summary>
        /// Each handle here is a separate copy of a cached one, so disposing it leaves the cache's
        /// handle intact.
        /// </summary>
        public PropertyAttributeHandle Attributes;

        public RoomAttributes(string name)
        {
            this.Name = name;
        }     

        void _destructor()
        {
            _AssignedDtor();
        }

        void _AssignedDtor()
        {
            if (null != Attributes)
            {
                Attributes.Dispose();
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                _AssignedDtor();
            }
            else
            {
                _AssignedDtor();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
