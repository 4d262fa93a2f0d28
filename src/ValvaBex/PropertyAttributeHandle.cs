/*
 * Owns one native property attribute held as a long in an 8-byte block from Module1.@new.
 * StateDictionary.GetPropertyAttribute uses the empty constructor, then names the class and fills
 * in properties before caching the handle. StateDictionary.AddRooms copies a cached handle through
 * the other constructor, so each room keeps a reference of its own and the cache keeps its own.
 * Disposal releases the handle with LiNwcAttributeDestroy, frees the block and nulls m_data, so it
 * runs once.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    public class  PropertyAttributeHandle : IDisposable   
    {   
        /// <summary>
        /// Null after disposal or when allocation returned null.
        /// </summary>
        unsafe LcNwcPropertyAttribute* m_data;
        void _destructor()
        {
            _AssignedDtor();
        }

        private unsafe void _AssignedDtor()
        {
            LcNwcPropertyAttribute* current;
            current = m_data;
            if (current != null)
            {
                LcNwcPropertyAttribute* target = current;
                // Releases only this object's handle; other handles made from the same source
                // block are left as they are.
                Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)target));
                Module1.delete(target, 8uL);
                m_data = null;
            }
        }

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

        /// <summary>
        /// Construct from another instance.
        /// </summary>
        /// <param name="obj">The input obj.</param>
        public unsafe PropertyAttributeHandle(LcNwcPropertyAttribute* obj )
        {
            LcNwcPropertyAttribute* handle;
            handle = (LcNwcPropertyAttribute*)Module1.@new(8uL);
            bool constructed = false;
            LcNwcPropertyAttribute* result = null;
            try {   
                if (null != handle) {   
                    LcNwcAttribute__Handle* data;   
                    // The source's first long is the handle to reference, so obj must be a block
                    // of this layout.
                    data = (LcNwcAttribute__Handle*)(*(long*)obj);   
                    *(long*)handle = (long)Module1.LiNwcAttributeCreateRef(data);
                    result = handle;
                }
                constructed = true;
            }
            finally {           
                // A throw before constructed is set frees the block, so a failed constructor holds
                // nothing.
                if (!constructed) { 
                    Module1.delete(handle, 8uL);    
                }
            }
            m_data = result;
        }
  
        /// <summary>
        /// Construct an empty structure.
        /// </summary>
        public unsafe PropertyAttributeHandle()
        {
            LcNwcPropertyAttribute* handle;
            handle = (LcNwcPropertyAttribute*)Module1.@new(8uL);
            bool constructed = false;
            LcNwcPropertyAttribute* result = null;
            try {
                if (null != handle) {
                    *(long*)handle = (long)Module1.LiNwcPropertyAttributeCreate();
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

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            // Zero means the native create or reference call returned no handle.
            return *(long*)m_data != 0L;
        }
  
        /// <summary>
        /// Get a (non-const) reference to the underlying C++ structure.
        /// This is used only to pass to other DLL functions.
        /// </summary>
        public unsafe LcNwcPropertyAttribute* Instance() {
            return m_data;
        }
    }
}
