/*
 * Holds one native scene node in an 8-byte block from Module1.@new, filled from the handle in an
 * existing node block through LiNwcNodeCreateRef. Both Dispose paths and _destructor call
 * _AssignedDtor. It passes the handle to LiNwcNodeDestroy, frees the block and sets m_data to
 * null, which makes later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    public class NodeHandle  : IDisposable   
    {   
        unsafe NodeNative* m_data;
  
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

        public unsafe NodeHandle  ( NodeNative* obj )
        {
            NodeNative* handle;
            handle = (NodeNative* )Module1.@new(8uL);
            bool constructed = false;
            NodeNative* result = null;
            try {   
                if (null != handle) {   
                    LcNwcNode__Handle* data;   
                    // obj must be a block whose first long is a node handle.
                    data = (LcNwcNode__Handle*)(*(long*)obj);   
                    *(long*)handle = (long)Module1.LiNwcNodeCreateRef( data );
                    result = handle;
                }
                constructed = true;
            }
            finally {            
                // An exception before constructed is set frees the block; otherwise it stays owned
                // here.
                if (!constructed) { 
                    Module1.delete(handle, 8uL);    
                }
            }
            m_data = result;
        }

        void _destructor() { _AssignedDtor(); }

        private unsafe void _AssignedDtor()
        {
            NodeNative* current;
            current = m_data;
            if (current != null) {
                NodeNative* target = current;
                Module1.LiNwcNodeDestroy( (LcNwcNode__Handle*)(*(long*)target) );
                Module1.delete(target, 8uL);
                m_data = null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            return *(long*)m_data != 0L;
        }

        public unsafe NodeNative* Instance() {
            return m_data;
        }
    }
}
