using LightboxCore.Model;
using LightboxCore.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LightboxCore
{
	/// <summary>
	/// Every lookup first confirms that the reference id exists in the project's reference store. A
	/// missing reference gives an empty result, not an error.
	/// </summary>
	public static class AssociationsRepoHelper
	{
		/// <summary>
		/// Searches in order: external id, then local id (only when referenceId is the project's
		/// local reference), then the groups holding the element. It stops at the first hit. Any
		/// exception is swallowed and reported as false.
		/// </summary>
		public static bool HasAnyAssociation(string strLBProjectId, string strElementId, int referenceId)
		{
			bool bRet = false;

			try
			{
				if (!string.IsNullOrEmpty(strLBProjectId))
				{
					// make sure the referenceId exists
					Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
					if (resRef == null)
					{
						return bRet;
					}

					// get first the local id reference id
					int localRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
					bool bIsLocalReferenceIdSearch = false;
					// Local-id links are only consulted when the caller's reference is the
					// project's own local reference and that reference actually exists.
					if (localRefId == referenceId)
					{
						// make sure the localRefId exists
						Reference resLocalRef = ReferencesRepoHelper.FindReference(strLBProjectId, localRefId);
						if (resLocalRef != null)
						{
							bIsLocalReferenceIdSearch = true;
						}
					}

					// let's get the reference id of the element "1st"
					// this can be the local reference id or can be an external one
					IAssociationsRepository assocRepo = Engine.GetAssociationsRepository(strLBProjectId);
					if (assocRepo != null)
					{
						IEnumerable<Association> assocs;

						// search for the reference and id
						assocs = assocRepo.FindByExternalId(referenceId, strElementId);
						if (assocs != null && assocs.Any<Association>())
						{
							bRet = true;
						}

						// if no associations found and a local search, let's check for local id associations
						if (!bRet && bIsLocalReferenceIdSearch)
						{
							assocs = assocRepo.FindByLocalId(strElementId);
							if (assocs != null && assocs.Any<Association>())
							{
								bRet = true;
							}
						}

						// if no associations found, let's prepare a list of element ids, including local and external ids
						// in case of grouped elements, we need to search all the elements in grouping, and not just on one element in the grouping
						if (!bRet)
						{
							// let's get first element grouping info
							IElementsGroupsRepository egroupRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
							if (egroupRepo != null)
							{
								IEnumerable<ElementsGroup> egs;

								// A grouped element can be linked through its group, so each
								// group's id is looked up as if it were an element id.
								egs = egroupRepo.FindByElemIdAndRefId(strElementId, referenceId);
								if (egs != null && egs.Any<ElementsGroup>())
								{
									foreach (ElementsGroup eg in egs)
									{
										// search for the reference and id
										assocs = assocRepo.FindByExternalId(referenceId, eg.Id.ToString());
										if (assocs != null && assocs.Any<Association>())
										{
											// A group id may collide with a plain element id, so
											// only links flagged as group links on the matching
											// side count.
											var gAssocs = assocs.Where(x => (x.IsExternalGroup));
											if (gAssocs != null && gAssocs.Any<Association>())
											{
												bRet = true;
												break;
											}
										}

										// if no associations found and a local search, let's check for local id associations
										if (bIsLocalReferenceIdSearch)
										{
											assocs = assocRepo.FindByLocalId(eg.Id.ToString());
											if (assocs != null && assocs.Any<Association>())
											{
												var gAssocs = assocs.Where(x => (x.IsLocalGroup));
												if (gAssocs != null && gAssocs.Any<Association>())
												{
													bRet = true;
													break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// nothing... let's keep going
			}

			return bRet;
		}

		//retrieve an association by local or external reference and element Id
		public static IEnumerable<Association> GetAssociations(string strLBProjectId, string strElementId, int referenceId)
		{
			var retAssocList = new List<Association>();

			try
			{
				if (!string.IsNullOrEmpty(strLBProjectId))
				{
					// make sure the referenceId exists
					Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
					if (resRef == null)
					{
						return retAssocList;
					}

					// get first the local id reference id
					int localRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
					bool bIsLocalReferenceIdSearch = false;
					if (localRefId == referenceId)
					{
						// make sure the localRefId exists
						Reference resLocalRef = ReferencesRepoHelper.FindReference(strLBProjectId, localRefId);
						if (resLocalRef != null)
						{
							bIsLocalReferenceIdSearch = true;
						}
					}

					// let's get the reference id of the element "1st"
					// this can be the local reference id or can be an external one
					IAssociationsRepository assocRepo = Engine.GetAssociationsRepository(strLBProjectId);
					if (assocRepo != null)
					{
						IEnumerable<Association> assocs;

						// search for the reference and id
						assocs = assocRepo.FindByExternalId(referenceId, strElementId);
						if (assocs != null && assocs.Any<Association>())
						{
							retAssocList.AddRange(assocs);
						}

						// if a local search, let's also check for local id associations
						if (bIsLocalReferenceIdSearch)
						{
							assocs = assocRepo.FindByLocalId(strElementId);
							if (assocs != null && assocs.Any<Association>())
							{
								retAssocList.AddRange(assocs);
							}
						}

						// also check for any associations related to any grouping that this element might have
						IElementsGroupsRepository egroupRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
						if (egroupRepo != null)
						{
							IEnumerable<ElementsGroup> egs;

							egs = egroupRepo.FindByElemIdAndRefId(strElementId, referenceId);
							if (egs != null && egs.Any<ElementsGroup>())
							{
								foreach (ElementsGroup eg in egs)
								{
									// search for the reference and grouping id
									assocs = assocRepo.FindByExternalId(referenceId, eg.Id.ToString());
									if (assocs != null && assocs.Any<Association>())
									{
										var gAssocs = assocs.Where(x => (x.IsExternalGroup));
										if (gAssocs != null && gAssocs.Any<Association>())
										{
											retAssocList.AddRange(gAssocs);
										}
									}

									// if a local search, let's also check for local grouping associations
									if (bIsLocalReferenceIdSearch)
									{
										assocs = assocRepo.FindByLocalId(eg.Id.ToString());
										if (assocs != null && assocs.Any<Association>())
										{
											var gAssocs = assocs.Where(x => (x.IsLocalGroup));
											if (gAssocs != null && gAssocs.Any<Association>())
											{
												retAssocList.AddRange(gAssocs);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// nothing... let's keep going
			}

			return retAssocList;
		}

		//retrieve an association by local id
		public static IEnumerable<Association> GetAssociationsByLocal(string strLBProjectId, string strElementId)
		{
			var assocList = new List<Association>();

			try
			{
				if (!string.IsNullOrEmpty(strLBProjectId))
				{
					IAssociationsRepository assocRepo = Engine.GetAssociationsRepository(strLBProjectId);
					if (assocRepo != null)
					{
						IEnumerable<Association> assocs;

						// search for local id associations
						assocs = assocRepo.FindByLocalId(strElementId);
						if (assocs != null && assocs.Any<Association>())
						{
							assocList.AddRange(assocs);
						}

						int localRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
						Reference resLocalRef = ReferencesRepoHelper.FindReference(strLBProjectId, localRefId);
						if (resLocalRef != null)
						{
							// also check for any associations related to any local grouping that this element might have
							IElementsGroupsRepository egroupRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
							if (egroupRepo != null)
							{
								IEnumerable<ElementsGroup> egs;

								egs = egroupRepo.FindByElemIdAndRefId(strElementId, localRefId);
								if (egs != null && egs.Any<ElementsGroup>())
								{
									foreach (ElementsGroup eg in egs)
									{
										assocs = assocRepo.FindByLocalId(eg.Id.ToString());
										if (assocs != null && assocs.Any<Association>())
										{
											var gAssocs = assocs.Where(x => (x.IsLocalGroup));
											if (gAssocs != null && gAssocs.Any<Association>())
											{
												assocList.AddRange(gAssocs);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// nothing... let's keep going
			}

			return assocList;
		}

		//retrieve an association by external (or local) id
		public static IEnumerable<Association> GetAssociationsByExternal(string strLBProjectId, string strElementId, int referenceId)
		{
			var assocList = new List<Association>();

			try
			{
				if (!string.IsNullOrEmpty(strLBProjectId))
				{
					// make sure the referenceId exists
					Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
					if (resRef == null)
					{
						return assocList;
					}

					IAssociationsRepository assocRepo = Engine.GetAssociationsRepository(strLBProjectId);
					if (assocRepo != null)
					{
						IEnumerable<Association> assocs;

						// search for the reference and id
						assocs = assocRepo.FindByExternalId(referenceId, strElementId);
						if (assocs != null && assocs.Any<Association>())
						{
							assocList.AddRange(assocs);
						}

						// also check for any associations related to any grouping that this element might have
						IElementsGroupsRepository egroupRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
						if (egroupRepo != null)
						{
							IEnumerable<ElementsGroup> egs;

							egs = egroupRepo.FindByElemIdAndRefId(strElementId, referenceId);
							if (egs != null && egs.Any<ElementsGroup>())
							{
								foreach (ElementsGroup eg in egs)
								{
									assocs = assocRepo.FindByExternalId(referenceId, eg.Id.ToString());
									if (assocs != null && assocs.Any<Association>())
									{
										var gAssocs = assocs.Where(x => (x.IsExternalGroup));
										if (gAssocs != null && gAssocs.Any<Association>())
										{
											assocList.AddRange(gAssocs);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// nothing... let's keep going
			}

			return assocList;
		}

		///
		/// get association local and external element ids
		///
		public static void GetLocalAndExternalElementIdsFromAssociation(string strLBProjectId, Association assoc, out HashSet<string> localIds, out HashSet<string> externalIds)
		{
			localIds = new HashSet<string>();
			externalIds = new HashSet<string>();

			if (assoc != null)
			{
				if (!assoc.IsLocalGroup)
				{
					// not a group, just technically a special group of 1 element
					localIds.Add(assoc.LocalId);
				}
				if (!assoc.IsExternalGroup)
				{
					// not a group, just technically a special group of 1 element
					externalIds.Add(assoc.ExternalId);
				}

				if (assoc.IsLocalGroup || assoc.IsExternalGroup)
				{
					IElementsGroupsRepository egRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
					if (egRepo != null)
					{
						if (assoc.IsLocalGroup)
						{
							// Group links store the group's numeric id in the id field, so a
							// non-numeric value throws FormatException to the caller.
							int grpId = Int32.Parse(assoc.LocalId);
							ElementsGroup eg = egRepo.FindByGroupId(grpId);
							if (eg != null)
							{
								localIds = new HashSet<string>(eg.ElementIds);
							}
						}

						if (assoc.IsExternalGroup)
						{
							int grpId = Int32.Parse(assoc.ExternalId);
							ElementsGroup eg = egRepo.FindByGroupId(grpId);
							if (eg != null)
							{
								externalIds = new HashSet<string>(eg.ElementIds);
							}
						}
					}
				}
			}
		}

		/// check if the element id is local in the given association
		public static bool ElementIsLocalInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
		{
			bool bRet = false;

			if (!string.IsNullOrEmpty(strLBProjectId) && assoc != null && !string.IsNullOrEmpty(strElementId))
			{
				// make sure the referenceId exists
				Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
				if (resRef == null)
				{
					return bRet;
				}

				// make sure the referenceId given is local to the project
				int theLocalRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
				// Only the project's local reference can hold local elements, so any other
				// reference answers false.
				if (theLocalRefId != referenceId)
				{
					return bRet;
				}

				if (!assoc.IsLocalGroup)
				{
					// not a group, let's just do a compare
					bRet = (strElementId == assoc.LocalId);
				}
				else
				{
					// it's a group, let's get the local element ids for the group
					IElementsGroupsRepository egRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
					if (egRepo != null)
					{
						int grpId = Int32.Parse(assoc.LocalId);
						ElementsGroup eg = egRepo.FindByGroupId(grpId);
						if (eg != null)
						{
							// double check, make sure this is really a local group
							if (referenceId == eg.ReferenceId)
							{
								bRet = (eg.ElementIds != null) && eg.ElementIds.Contains(strElementId);
							}
						}
					}
				}
			}
		
			return bRet;
		}

		/// check if the element id is external in the given association
		public static bool ElementIsExternalInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
		{
			bool bRet = false;

			if (!string.IsNullOrEmpty(strLBProjectId) && assoc != null && !string.IsNullOrEmpty(strElementId))
			{
				// make sure the referenceId exists
				Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
				if (resRef == null)
				{
					return bRet;
				}

				if (!assoc.IsExternalGroup)
				{
					// not a group, let's just do a compare
					bRet = (strElementId == assoc.ExternalId);
				}
				else
				{
					// it's a group, let's get the external element ids for the group
					IElementsGroupsRepository egRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
					if (egRepo != null)
					{
						int grpId = Int32.Parse(assoc.ExternalId);
						ElementsGroup eg = egRepo.FindByGroupId(grpId);
						if (eg != null)
						{
							bRet = (eg.ElementIds != null) && eg.ElementIds.Contains(strElementId);
						}
					}
				}
			}

			return bRet;
		}

		// returns the grouping id, if element is grouped
		public static int ElementsGroupForElementInAssociation(string strLBProjectId, Association assoc, string strElementId, int referenceId)
		{
			int iRet = -1; // default to -1 (which means element is not grouped)

			//  first make sure the element has groupings for the given .eid and .refId
			//  then make sure that the local or external grouping in the given association
			//  contains the element

			if (string.IsNullOrEmpty(strLBProjectId) || assoc == null || string.IsNullOrEmpty(strElementId))
			{
				return iRet;
			}

			// make sure the referenceId exists
			Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, referenceId);
			if (resRef == null)
			{
				return iRet;
			}

			IElementsGroupsRepository egRepo = Engine.GetElementsGroupsRepository(strLBProjectId);
			if (egRepo == null)
			{
				return iRet;
			}

			IEnumerable<ElementsGroup> egs;
			// get element's grouping ids
			egs = egRepo.FindByElemIdAndRefId(strElementId, referenceId);
			if (egs == null || !egs.Any<ElementsGroup>())
			{
				return iRet;
			}

			// get the association external or local element grouping id
			int groupId = -1;
			ElementsGroup existingAssocGrp = null;

			// The external side is checked first. A local group is only used when the association
			// is not an external group and referenceId is the local reference.
			if (assoc.IsExternalGroup)
			{
				groupId = Int32.Parse(assoc.ExternalId);
			}
			else if (assoc.IsLocalGroup)
			{
				// this should be a local element id
				// make sure the local element id referenceId is the local reference id
				int theLocalRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);
				if (theLocalRefId == referenceId)
				{
					groupId = Int32.Parse(assoc.LocalId);
				}
			}

			if (groupId > -1)
			{
				existingAssocGrp = egRepo.FindByGroupId(groupId);
			}

			if (existingAssocGrp != null)
			{
				// the association's element grouping must refer to the same reference id
				// and must contain this element
				if (existingAssocGrp.ReferenceId == referenceId)
				{
                    if (existingAssocGrp.ElementIds != null)
                    {
                        if (existingAssocGrp.ElementIds.Contains(strElementId))
                        {
                            iRet = existingAssocGrp.Id;
                        }
                    }
				}
			}

			return iRet;
		}


		/// add association for given element id and reference id
		public static Association AddAssociation(string strLBProjectId, Association assoc)
		{
			Association retAssoc = null;
			int localRefId = ReferencesRepoHelper.GetLocalProjectReferenceId(strLBProjectId);

			// it seems that a local id reference id can also be an external one...
			// so addition from view will be based on external element id
			// so first let's simply check if this refId is external
			Reference resRef = ReferencesRepoHelper.FindReference(strLBProjectId, localRefId);
			if (resRef == null)
			{
				// not found, let's make sure this addition is for the local reference only
				// let's add a reference for it... if not
				resRef = ReferencesRepoHelper.AddReferenceForLocalProject(strLBProjectId);
			}

			if (resRef != null)
			{
				IAssociationsRepository assocRepo = Engine.GetAssociationsRepository(strLBProjectId);
				if (assocRepo != null)
				{
					retAssoc = assocRepo.Add(assoc);
				}
			}

			return retAssoc;
		}
	}
}
