/*
 * Acts as a static hub: callers assign the service properties, and every repository lookup goes
 * through a data engine created when the class initializes. GetRepository checks the project id
 * and delegates to that engine; the typed getters convert its result with "as", so a repository
 * lacking the expected interface comes back as null, which the helper classes test for.
 * CloseProject forwards to the same engine.
 */
using LightboxCore.Client;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore.Services;
using System;
using System.Configuration;

namespace LightboxCore
{
	public class Engine
	{
		public static IChangesTracker ChangesTracker { get; set; }

		public static IForgeAPIGateway ForgeGateway { get; set; }

		public static ILightboxClient Client { get; set; }

		public static IRulesManager RulesManager { get; set; }

		public static IRulesExecutor RulesExecutor { get; set; }

		/// <summary>
		/// Internal and settable so it can be replaced; if it is set to null, GetRepository throws
		/// a ConfigurationErrorsException while CloseProject does nothing.
		/// </summary>
		internal static ILightboxDataEngine LightboxDataEngine { get; set; } = new LightboxDataEngine();

		public static IRepository<T> GetRepository<T>(string strLightboxProjectId)
		{
			// An id such as "  " is rejected here even though the helpers only test IsNullOrEmpty,
			// so it passes their checks and throws at this point.
			if (string.IsNullOrWhiteSpace(strLightboxProjectId))
			{
				throw new ArgumentException("Invalid project name.");
			}

			if (LightboxDataEngine != null)
			{
				return LightboxDataEngine.GetRepository<T>(strLightboxProjectId);
			}

			throw new ConfigurationErrorsException("Invalid configuration for required object: IRepositoryContext, configuration string: ");
		}

		public static void CloseProject(string strLightboxProjectId)
		{
			if (string.IsNullOrWhiteSpace(strLightboxProjectId))
			{
				throw new ArgumentException("Invalid project name.");
			}

			if (LightboxDataEngine != null)
			{
				LightboxDataEngine.CloseProject(strLightboxProjectId);
			}
		}

		public static IReferencesRepository GetReferencesRepository(string strLightboxProjectId)
		{
			return GetRepository<Reference>(strLightboxProjectId) as IReferencesRepository;
		}

		public static IAssociationsRepository GetAssociationsRepository(string strLightboxProjectId)
		{
			return GetRepository<Association>(strLightboxProjectId) as IAssociationsRepository;
		}

		public static IRulesSetsRepository GetRulesSetRepository(string strLightboxProjectId)
		{
			return GetRepository<RulesSet>(strLightboxProjectId) as IRulesSetsRepository;
		}

        public static IChangesRepository GetChangesRepository(string strLightboxProjectId)
        {
            return GetRepository<ChangeInfo>(strLightboxProjectId) as IChangesRepository;
        }

        public static IElementsGroupsRepository GetElementsGroupsRepository(string strLightboxProjectId)
        {
            return GetRepository<ElementsGroup>(strLightboxProjectId) as IElementsGroupsRepository;
        }
    }
}
