/*
 * Owns a native property vector reached through props. Disposal passes it to
 * Module1.DestroyPropertyVector, frees its 24 bytes, the size of std.PropertyVector, and nulls
 * props, so a repeated call does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    class PropertySet : IDisposable
    {        
        /// <summary>
        /// Stays null until assigned, and while it is null disposal releases nothing.
        /// </summary>
        unsafe std.PropertyVector* props = null;

        void _destructor()
        {
            _AssignedDtor();
        }

        private unsafe void _AssignedDtor()
        {
            std.PropertyVector* current;
            current = props;
            if (current != null)
            {
                std.PropertyVector* target = current;
                Module1.DestroyPropertyVector(target);
                Module1.delete(target, 24uL);
                props = null;
            }
        }

        public unsafe std.PropertyVector* GetProperties() {
            return props;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // _destructor reaches the same _AssignedDtor as the other branch.
            if (disposing) {
                _destructor();
            } else {
                _AssignedDtor();
            }
        }
     
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
