/*
 * Holds one material's three native attributes (a material, an Autodesk material and a property
 * attribute), each as a handle stored in its own 8-byte block, together with a name and an id. The
 * pointers returned by Material, AdskMaterial and Properties remain owned here and are destroyed
 * and freed by Dispose, so they must not be used afterwards.
 */
using System;

namespace ValvaBex
{
    public class MaterialData : IDisposable
    {
        private string m_name;
        private int m_id;
        private unsafe LcNwcMaterial* m_material;
        private unsafe LcNwcAutodeskMaterial* m_adsk_material;
        private unsafe LcNwcPropertyAttribute* m_prop_attribute;

        public unsafe MaterialData()
        {
            LcNwcMaterial* material = (LcNwcMaterial*)Module1.@new(8uL);
            try
            {
                // When the allocation gives null, no handle is made and the field is stored as
                // null.
                if (material != null)
                    *(long*)material = (long)Module1.LiNwcMaterialCreate();
            }
            catch
            {
                // Frees the block when creating the handle throws, then lets the exception
                // propagate.
                Module1.delete(material, 8uL);
                throw;
            }
            m_material = material;

            LcNwcAutodeskMaterial* adskMaterial = (LcNwcAutodeskMaterial*)Module1.@new(8uL);
            try
            {
                if (adskMaterial != null)
                    *(long*)adskMaterial = (long)Module1.LiNwcAutodeskMaterialCreate();
            }
            catch
            {
                Module1.delete(adskMaterial, 8uL);
                throw;
            }
            m_adsk_material = adskMaterial;

            LcNwcPropertyAttribute* propAttribute = (LcNwcPropertyAttribute*)Module1.@new(8uL);
            try
            {
                if (propAttribute != null)
                    *(long*)propAttribute = (long)Module1.LiNwcPropertyAttributeCreate();
            }
            catch
            {
                Module1.delete(propAttribute, 8uL);
                throw;
            }
            m_prop_attribute = propAttribute;

            m_name = "";
            m_id = 0;
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void ReleaseNative()
        {
            LcNwcMaterial* ptr = m_material;
            if (ptr != null)
            {
                // Each handle is destroyed before its block is freed, and the field is nulled so
                // that a second Dispose does nothing.
                Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)ptr));
                Module1.delete(ptr, 8uL);
                m_material = null;
            }
            LcNwcAutodeskMaterial* ptr2 = m_adsk_material;
            if (ptr2 != null)
            {
                Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)ptr2));
                Module1.delete(ptr2, 8uL);
                m_adsk_material = null;
            }
            LcNwcPropertyAttribute* ptr3 = m_prop_attribute;
            if (ptr3 != null)
            {
                Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)ptr3));
                Module1.delete(ptr3, 8uL);
                m_prop_attribute = null;
            }
        }

        public unsafe LcNwcMaterial* Material()
        {
            return m_material;
        }

        public unsafe LcNwcAutodeskMaterial* AdskMaterial()
        {
            return m_adsk_material;
        }

        public unsafe LcNwcPropertyAttribute* Properties()
        {
            return m_prop_attribute;
        }

        public unsafe bool IsValid()
        {
            // Valid only when the material block exists and its handle is non-zero.
            return m_material != null && *(long*)m_material != 0L;
        }

        public void SetId(string name, int id)
        {
            // A null or empty name keeps the current one, while the id is always replaced; for
            // example, SetId("A", 3) followed by SetId(null, 7) leaves the name A and the id 7.
            if (!string.IsNullOrEmpty(name))
            {
                m_name = name;
            }
            m_id = id;
        }

        public string GetName()
        {
            return m_name;
        }

        public int GetId()
        {
            return m_id;
        }
    }
}
