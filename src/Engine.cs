using LightboxCore.Client;
using LightboxCore.Model;
using LightboxCore.Repository;
using LightboxCore.Services;
using System;
using System.Configuration;

namespace LightboxCore
{
	/// <summary>
	/// Static service locator; every member is shared process-wide, so the properties must be
	/// assigned before any repository lookup is made.
	/// </summary>
	public class Engine
	{
		public static IChangesTracker ChangesTracker { get; set; } // auto property

		public static IForgeAPIGateway ForgeGateway { get; set; } // auto property

		public static ILightboxClient Client { get; set; } // auto property

		public static IRulesManager RulesManager { get; set; } // auto property

		public static IRulesExecutor RulesExecutor { get; set; } // auto property

		internal static ILightboxDataEngine LightboxDataEngine { get; set; } = new LightboxDataEngine(); // auto property

		/// <summary>
		/// Blank or whitespace project ids are rejected before the data engine is consulted. With
		/// no data engine set, a configuration error is thrown rather than returning null.
		/// </summary>
		public static IRepository<T> GetRepository<T>(string strLightboxProjectId)
		{
			if (string.IsNullOrWhiteSpace(strLightboxProjectId))
			{
				throw new ArgumentException("Invalid project name.");
			}

			if (LightboxDataEngine != null)
			{
				return LightboxDataEngine.GetRepository<T>(strLightboxProjectId);
			}

			var ex = new ConfigurationErrorsException("Invalid configuration for required object: IRepositoryContext, configuration string: ");

			throw ex;
		}

		/// <summary>
		/// Unlike GetRepository, this does nothing when no data engine is set, so closing before
		/// configuration is a silent no-op.
		/// </summary>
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

		/// <summary>
		/// The "as" cast yields null when the store for Reference does not implement
		/// IReferencesRepository; callers check for null instead of catching a cast error.
		/// </summary>
		public static IReferencesRepository GetReferencesRepository(string strLightboxProjectId)
		{
			IRepository<Reference> repo = GetRepository<Reference>(strLightboxProjectId);
			var refsRepo = repo as IReferencesRepository;

			return refsRepo;
		}

		public static IAssociationsRepository GetAssociationsRepository(string strLightboxProjectId)
		{
			IRepository<Association> repo = GetRepository<Association>(strLightboxProjectId);
			var assocsRepo = repo as IAssociationsRepository;

			return assocsRepo;
		}

		public static IRulesSetsRepository GetRulesSetRepository(string strLightboxProjectId)
		{
			IRepository<RulesSet> repo = GetRepository<RulesSet>(strLightboxProjectId);
			var rulesSetRepo = repo as IRulesSetsRepository;

			return rulesSetRepo;
		}

        public static IChangesRepository GetChangesRepository(string strLightboxProjectId)
        {
            IRepository<ChangeInfo> repo = GetRepository<ChangeInfo>(strLightboxProjectId);
            var changesRepo = repo as IChangesRepository;

            return changesRepo;
        }

        public static IElementsGroupsRepository GetElementsGroupsRepository(string strLightboxProjectId)
        {
            IRepository<ElementsGroup> repo = GetRepository<ElementsGroup>(strLightboxProjectId);
            var egRepo = repo as IElementsGroupsRepository;

            return egRepo;
        }
    }
}
