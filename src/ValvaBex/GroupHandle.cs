/*
 * Owns one native group node through an 8-byte block from Module1.@new whose single long holds the
 * node handle. One constructor fills the block from the handle inside an existing block through
 * LiNwcNodeCreateRef, and the other from LiNwcGroupCreate. Dispose, with either argument, and
 * _destructor both go through _AssignedDtor, which hands the handle to LiNwcNodeDestroy, frees the
 * block and nulls m_data, so the release runs at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    public class GroupHandle  : IDisposable   
    {   
        /// <summary>
        /// Null if allocation returned null or after disposal; otherwise the 8-byte block whose
        /// long is the native handle.
        /// </summary>
        unsafe GroupNative* m_data;
  
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                _AssignedDtor();
            } else {
                _AssignedDtor();
            }
        }
     
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe GroupHandle  ( GroupNative* obj )
        {
            GroupNative* handle;
            handle = (GroupNative* )Module1.@new(8uL);
            bool constructed = false;
            GroupNative* result = null;
            try {   
                if (null != handle) {   
                    LcNwcNode__Handle* data;   
                    // obj must point at a block of the same layout, because its first long is read
                    // as the handle.
                    data = (LcNwcNode__Handle*)(*(long*)obj);   
                    *(long*)handle = (long)Module1.LiNwcNodeCreateRef( data );
                    result = handle;
                }
                constructed = true;
            }
            finally {            
                // If the try throws before constructed is set, the block is freed here, so a
                // failed construction keeps nothing; on success this object owns the block.
                if (!constructed) { 
                    Module1.delete(handle, 8uL);    
                }
            }
            m_data = result;
        }

        public unsafe GroupHandle  ()
        {
            GroupNative* handle;
            handle = (GroupNative* )Module1.@new(8uL);
            bool constructed = false;
            GroupNative* result = null;
            try {  
                if (null != handle) {   
                    *(long*)handle = (long)Module1.LiNwcGroupCreate();
                    result = handle;
                }
                constructed = true;
            }
            finally { 
                if (!constructed) { 
                    Module1.delete(handle, 8uL);    
                }
            }
            m_data = result;
        }

        void _destructor() { _AssignedDtor(); }

        private unsafe void _AssignedDtor()
        {
            GroupNative* current;
            current = m_data;
            if (current != null) {
                GroupNative* target = current;
                Module1.LiNwcNodeDestroy( (LcNwcNode__Handle*)(*(long*)target) );
                Module1.delete(target, 8uL);
                m_data = null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            // Zero here means the native call returned no handle.
            return *(long*)m_data != 0L;
        }

        public unsafe GroupNative* Instance() {
            return m_data;
        }
    }
}
