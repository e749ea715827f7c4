// Stand-in for Syncfusion DocIO's EntityCollection: the ordered children of a text body.
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS
{
    public class EntityCollection : IEnumerable<Entity>
    {
        private readonly List<Entity> itens = new List<Entity>();

        public int Count => itens.Count;

        public Entity this[int index] => itens[index];

        /// <summary>
        /// Sets no owner on the added entity, unlike DocIO, where adding makes this body its owner.
        /// </summary>
        public int Add(Entity entity)
        {
            itens.Add(entity);
            return itens.Count - 1;
        }

        public void Clear()
        {
            itens.Clear();
        }

        public IEnumerator<Entity> GetEnumerator()
        {
            return itens.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return itens.GetEnumerator();
        }
    }
}
