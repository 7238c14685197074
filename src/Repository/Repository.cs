using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore.Repository
{
    /// <summary>
    /// In-memory repository. It stores copies of what it is given and hands out copies, so a
    /// caller's edits change nothing until Update. Entities are matched by their key.
    /// </summary>
    internal class Repository<T> : IRepository<T>
    {
        private readonly List<T> _entities = new List<T>();
        private readonly Func<T, T> _copy;
        private readonly Func<T, object> _getKey;
        private readonly Action<T, int> _setId;
        private int _nNextId = 0;

        public event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesAdded;
        public event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesRemoved;
        public event EventHandler<RepositoryEntityModifiedArgs<T>> EntitiesModified;

        /// <summary>
        /// A plain repository: entities are kept as given and are their own key.
        /// </summary>
        public Repository() : this(entity => entity, entity => entity, null)
        {
        }

        /// <summary>
        /// copy makes the stored and handed out copies, getKey gives the key that Update and
        /// Remove match on, and setId, when given, gives each added entity the next free id.
        /// </summary>
        protected Repository(Func<T, T> copy, Func<T, object> getKey, Action<T, int> setId)
        {
            _copy = copy;
            _getKey = getKey;
            _setId = setId;
        }

        public T Add(T entity)
        {
            T added = Store(entity);
            EntitiesAdded?.Invoke(this, new RepositoryModifiedEventArgs<T>(new List<T> { added }));
            return added;
        }

        public void AddRange(IEnumerable<T> entities)
        {
            List<T> added = entities.Select(Store).ToList();
            EntitiesAdded?.Invoke(this, new RepositoryModifiedEventArgs<T>(added));
        }

        public bool Update(T entity)
        {
            int nIndex = IndexOf(entity);
            if (nIndex < 0)
            {
                return false;
            }

            T oldEntity = _entities[nIndex];
            _entities[nIndex] = _copy(entity);
            EntitiesModified?.Invoke(this, new RepositoryEntityModifiedArgs<T>(oldEntity, _copy(entity)));
            return true;
        }

        public bool Remove(T entity)
        {
            List<T> removed = Take(new[] { entity });
            return removed.Count > 0;
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            Take(entities);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _entities.Select(_copy).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _entities.Clear();
        }

        /// <summary>
        /// Copies of the stored entities that match, in the order they were added.
        /// </summary>
        protected List<T> FindAll(Func<T, bool> match)
        {
            return _entities.Where(match).Select(_copy).ToList();
        }

        /// <summary>
        /// A copy of the first stored entity that matches, or the default (null) when none does.
        /// </summary>
        protected T FindFirst(Func<T, bool> match)
        {
            return FindAll(match).FirstOrDefault();
        }

        private T Store(T entity)
        {
            T stored = _copy(entity);
            if (_setId != null)
            {
                _setId(stored, _nNextId++);
            }

            _entities.Add(stored);
            return _copy(stored);
        }

        private List<T> Take(IEnumerable<T> entities)
        {
            var removed = new List<T>();
            foreach (T entity in entities)
            {
                int nIndex = IndexOf(entity);
                if (nIndex >= 0)
                {
                    removed.Add(_entities[nIndex]);
                    _entities.RemoveAt(nIndex);
                }
            }

            if (removed.Count > 0)
            {
                EntitiesRemoved?.Invoke(this, new RepositoryModifiedEventArgs<T>(removed));
            }

            return removed;
        }

        private int IndexOf(T entity)
        {
            object key = _getKey(entity);
            return _entities.FindIndex(stored => Equals(_getKey(stored), key));
        }
    }
}
