/*
 * Owns one 16-byte native geometry block made by GroupTree.AddGeometryNode. Stream gives its open
 * stream to fill, Close closes the geometry, and Dispose destroys the geometry and frees the
 * block.
 */
using System;

namespace ValvaBex
{
    internal class GeometryHolder : IDisposable
    {
        private unsafe NativeGeometry* m_geom;

        public unsafe GeometryHolder(NativeGeometry* geom)
        {
            m_geom = geom;
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseGeometry();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void ReleaseGeometry()
        {
            NativeGeometry* ptr = m_geom;
            if (ptr != null)
            {
                Module1.DestroyGeometry((LcNwcGeometry*)ptr);
                Module1.delete(ptr, 16uL);
                // Nulled so that a second Dispose does nothing.
                m_geom = null;
            }
        }

        public unsafe LcNwcGeometryStream* Stream()
        {
            return Module1.GeometryStream(m_geom);
        }

        public unsafe void Close()
        {
            Module1.CloseGeometry(m_geom);
        }
    }
}
