using System;
using System.Collections.Generic;

namespace LightboxCore.Repository
{
    using LightboxCore.Model;
    /// <summary>
    /// Kept apart from IRepository&lt;T&gt;, which is disposable and enumerable, so only
    /// repositories looked up by a single key expose FindById. References and rule sets use it with
    /// an int key.
    /// </summary>
    public interface IRepositoryFindSingleById<Key, Result>
    {
        /// <summary>
        /// Returns the single Result stored under id. Key is the id type, which is int for both
        /// repositories that use this interface.
        /// </summary>
        Result FindById(Key id);
    }

    /// <summary>
    /// Interface to define the basic methods for common repositories
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IRepository<T> : IDisposable, IEnumerable<T>
    {
        /// <summary>
        /// Adds an entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        T Add(T entity);
        /// <summary>
        /// Removes an entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool Remove(T entity);

        /// <summary>
        /// Updates an entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool Update(T entity);

        /// <summary>
        /// event to get notification that entities has been added
        /// </summary>
        event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesAdded;

        /// <summary>
        /// event to get notification that entities has been removed
        /// </summary>
        event EventHandler<RepositoryModifiedEventArgs<T>> EntitiesRemoved;

        /// <summary>
        /// event to get notification that entities has been modified
        /// </summary>
        event EventHandler<RepositoryEntityModifiedArgs<T>> EntitiesModified;

        /// <summary>
        /// Adds a collection of entities
        /// </summary>
        /// <param name="entities"></param>
        void AddRange(IEnumerable<T> entities);
        /// <summary>
        /// Removes a collection of entities
        /// </summary>
        /// <param name="entities"></param>
        void RemoveRange(IEnumerable<T> entities);
    }
}
