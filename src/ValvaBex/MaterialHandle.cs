/*
 * Wraps one native material attribute in an 8-byte block from Module1.@new whose long is the
 * handle returned by LiNwcAttributeCreateRef for the source block's handle. _AssignedDtor is used
 * by both Dispose paths and by _destructor. It releases the handle with LiNwcAttributeDestroy,
 * frees the block and nulls m_data, so a second call does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    public class MaterialHandle: IDisposable   
    {   
        unsafe LcNwcMaterial* m_data;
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

        public unsafe MaterialHandle(LcNwcMaterial* obj )
        {
            LcNwcMaterial* handle;
            handle = (LcNwcMaterial* )Module1.@new(8uL);
            bool constructed = false;
            LcNwcMaterial* result = null;   
            try {   
                if (null != handle) {   
                    LcNwcAttribute__Handle* data;   
                    // The source block's first long is taken as the handle, so obj must be a block
                    // of this layout.
                    data = (LcNwcAttribute__Handle*)(*(long*)obj);   
                    *(long*)handle = (long)Module1.LiNwcAttributeCreateRef( data );
                    result = handle;
                }
                constructed = true;
            }
            finally {            
                // Frees the new block only when the try was left by an exception.
                if (!constructed) { 
                    Module1.delete(handle, 8uL);    
                }
            }
            m_data = result;
        }
  
        void _destructor() { _AssignedDtor(); }

        private unsafe void _AssignedDtor()
        {
            LcNwcMaterial* current;
            current = m_data;
            if (current != null) {
                LcNwcMaterial* target = current;
                Module1.LiNwcAttributeDestroy( (LcNwcAttribute__Handle*)(*(long*)target) );
                Module1.delete(target, 8uL);
                m_data = null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            return *(long*)m_data != 0L;
        }

        public unsafe LcNwcMaterial* Instance() {
            return m_data;
        }
    }
}
