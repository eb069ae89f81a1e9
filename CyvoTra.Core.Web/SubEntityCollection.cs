using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace CyvoTra.Core.Web
{
    /// <summary>
    /// A read-only view that lists the items of type T held in a collection of TBase, e.g. the
    /// spectrometers among a user's HardObjects.
    /// </summary>
    public class SubEntityCollection<T, TBase> : IEnumerable<T>
        where T : TBase
        where TBase : class
    {
        private readonly EntityCollection<TBase> _source;

        public SubEntityCollection(EntityCollection<TBase> source)
        {
            _source = source;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _source.OfType<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
