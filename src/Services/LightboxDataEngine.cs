/*
 * Hands out one repository per project id and entity type, creating it on the first request and
 * caching it. Later requests for the same pair return the same instance, so every caller sees the
 * same data. Lookup and creation run under one lock. CloseProject takes a project's table out
 * under that lock and disposes it afterwards, which clears the stored entities. The next request
 * for that project then builds empty repositories whose ids start again at 0.
 */
using System;
using System.Collections.Generic;
using LightboxCore.Model;
using LightboxCore.Repository;

namespace LightboxCore.Services
{
    /// <summary>
    /// In-memory data engine: one repository per project and entity type, made on first use. It is
    /// shared process-wide, so its table of projects is guarded by a lock.
    /// </summary>
    internal class LightboxDataEngine : ILightboxDataEngine
    {
        /// <summary>
        /// The repositories are stored as IDisposable so that repositories of different T can share
        /// one dictionary.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Type, IDisposable>> _projects = new Dictionary<string, Dictionary<Type, IDisposable>>();
        private readonly object _lock = new object();

        public IRepository<T> GetRepository<T>(string strLightboxProjectId)
        {
            lock (_lock)
            {
                if (!_projects.TryGetValue(strLightboxProjectId, out var repos))
                {
                    repos = new Dictionary<Type, IDisposable>();
                    _projects.Add(strLightboxProjectId, repos);
                }

                if (!repos.TryGetValue(typeof(T), out var repo))
                {
                    repo = CreateRepository<T>();
                    repos.Add(typeof(T), repo);
                }

                // The cast holds because the entry for typeof(T) is only ever made by
                // CreateRepository<T>.
                return (IRepository<T>)repo;
            }
        }

        /// <summary>
        /// Disposes the project's repositories and forgets them, so the next lookup starts empty.
        /// </summary>
        public void CloseProject(string strLightboxProjectId)
        {
            Dictionary<Type, IDisposable> repos;
            lock (_lock)
            {
                if (!_projects.TryGetValue(strLightboxProjectId, out repos))
                {
                    return;
                }

                // After removal, new lookups build fresh repositories; disposal runs outside the
                // lock and clears only the old ones.
                _projects.Remove(strLightboxProjectId);
            }

            foreach (IDisposable repo in repos.Values)
            {
                repo.Dispose();
            }
        }

        private static IRepository<T> CreateRepository<T>()
        {
            object repo;
            // Known model types get their own subclasses, so their Find methods and their copy,
            // key and id rules apply.
            if (typeof(T) == typeof(Reference))
            {
                repo = new ReferencesRepository();
            }
            else if (typeof(T) == typeof(Association))
            {
                repo = new AssociationsRepository();
            }
            else if (typeof(T) == typeof(ElementsGroup))
            {
                repo = new ElementsGroupsRepository();
            }
            else if (typeof(T) == typeof(RulesSet))
            {
                repo = new RulesSetsRepository();
            }
            else if (typeof(T) == typeof(ChangeInfo))
            {
                repo = new ChangesRepository();
            }
            else
            {
                // Any other type gets the plain repository, where an entity is stored as given and
                // is its own key.
                repo = new Repository<T>();
            }

            return (IRepository<T>)repo;
        }
    }
}
