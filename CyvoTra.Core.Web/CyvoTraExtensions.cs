using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.Objects;

namespace CyvoTra.Core.Web
{
    public static class CyvoTraExtensions
    {
        /// <summary>
        /// Save entity, that have been modified by another user, to a database. If there is no such an entity than throws an ObjectNotFoundException.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="detachedObject"></param>
        public static void AttachUpdated(this CyvoTradbContainer obj, EntityObject detachedObject)
        {
            // Entities still tracked by a context are left untouched.
            if (detachedObject.EntityState != EntityState.Detached)
                return;

            object currentEntityInDB = null;
            // The stored entity must be loaded before ApplyPropertyChanges can copy the detached
            // values onto it.
            if (obj.TryGetObjectByKey(detachedObject.EntityKey, out currentEntityInDB))
            {
                obj.ApplyPropertyChanges(detachedObject.EntityKey.EntitySetName, detachedObject);
            }
            else
            {
                throw new ObjectNotFoundException();
            }
        }
    }
}
