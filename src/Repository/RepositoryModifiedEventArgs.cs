/*
 * Defines two event argument types for repository changes. One carries a batch of entities, and
 * the other carries the old and new state of a single entity.
 */
using System;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    public class RepositoryModifiedEventArgs<T> : EventArgs
    {
        public IEnumerable<T> Entities { get; set; }
        public RepositoryModifiedEventArgs(IEnumerable<T> ents)
        {
            Entities = ents;
        }

    }
    public class RepositoryEntityModifiedArgs<T> : EventArgs
    {
        public T Old { get; set; }
        public T New { get; set; }
        public RepositoryEntityModifiedArgs(T oldValue, T newValue)
        {
            this.Old = oldValue;
            this.New = newValue;
        }

    }
}
