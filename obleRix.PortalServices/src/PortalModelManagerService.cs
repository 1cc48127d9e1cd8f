/*
 * Holds the currently loaded portal definition and answers lookups into it. It finds data groups,
 * data view groups, a column inside a data group, a process transition and page or control models
 * by UMID. SetPortal stores the portal and then rebuilds a dictionary that indexes every page and
 * each page's controls by UMID. GetModel, FindModelByMUID and the permission and grid-filter
 * queries read only that dictionary, while the name lookups walk m_Portal's collections directly.
 * Until SetPortal runs, m_Portal is null: name lookups fail with a caught exception and UMID
 * lookups find nothing.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.PortalServices {
    public class PortalModelManagerService : AbstractService, IPortalModelManagerService {

        /// <summary>
        /// Set only by SetPortal; every name-based lookup reads through it.
        /// </summary>
        private CPortal m_Portal = null;
        /// <summary>
        /// Pages and controls share this one key space, so a page and a control with the same UMID
        /// count as duplicates.
        /// </summary>
        private Dictionary<string, IBaseModel> m_ModelRepository = new Dictionary<string, IBaseModel>();

        #region IPortalModelManagerService Members

        public PortalModelManagerService() {
        }

        /// <summary>
        /// Returns whatever portal was last set, even null, with Sucess always true.
        /// </summary>
        public ServiceReturn<CPortal> GetPortal() {
            ServiceReturn<CPortal> ret = new ServiceReturn<CPortal>();
            ret.Sucess = true;
            ret.Object = m_Portal;
            return ret;
        }

        /// <summary>
        /// m_Portal must be assigned before BuildModelRepository, which reads it. A duplicate UMID
        /// makes the rebuild throw out of this method after the new portal is already stored. The
        /// dictionary then holds only the entries added before the duplicate.
        /// </summary>
        public ServiceReturn<bool> SetPortal(CPortal portal) {
            ServiceReturn<bool> ret = new ServiceReturn<bool>();
            ret.Object = true;
            ret.Sucess = true;
            m_Portal = portal;
            BuildModelRepository();
            return ret;
        }

        /// <summary>
        /// Searches by exact name, and the first match wins. With no match, Sucess and Object stay
        /// as constructed; a null m_Portal or DataModel becomes a failed result through the catch.
        /// </summary>
        public ServiceReturn<IDataGroup> GetDataGroup(string name) {
            ServiceReturn<IDataGroup> ret = new ServiceReturn<IDataGroup>();
            try {
                foreach (IDataGroup dg in m_Portal.DataModel.DataGroups) {
                    if (dg.Name == name) {
                        ret.Object = dg;
                        ret.Sucess = true;
                        break;
                    }
                }
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Same search as GetDataGroup, but over DataViewGroups.
        /// </summary>
        public ServiceReturn<IDataGroup> GetDataViewGroup(string name) {
            ServiceReturn<IDataGroup> ret = new ServiceReturn<IDataGroup>();
            try {
                foreach (IDataGroup dg in m_Portal.DataModel.DataViewGroups) {
                    if (dg.Name == name) {
                        ret.Object = dg;
                        ret.Sucess = true;
                        break;
                    }
                }

            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Finds the group by name as GetDataGroup does, but a missing group is an error here
        /// rather than an empty result. The column comes from the DGColumns indexer, so that
        /// indexer's behaviour for an unknown column name decides whether Object is empty or the
        /// call fails.
        /// </summary>
        public ServiceReturn<IDGColumn> GetDGColumn(string dgName, string dgColumn) {
            ServiceReturn<IDGColumn> ret = new ServiceReturn<IDGColumn>();
            try {
                IDataGroup dg = null;
                foreach (IDataGroup d in m_Portal.DataModel.DataGroups) {
                    if (d.Name == dgName) {
                        dg = d;
                        break;
                    }
                }
                if (dg == null)
                    throw new Exception("Data group " + dgName + "  not exist!");

                IDGColumn col = dg.DGColumns[dgColumn];
                ret.Object = col;
                ret.Sucess = true;
                return ret;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
                return ret;
            }
        }

        /// <summary>
        /// Sucess is true even when the UMID is unknown or the model doesn't implement
        /// IRequestPermissions; in those cases only Object is left unset. The permissions are
        /// copied into a new list, so changes the caller makes to it don't reach the model.
        /// </summary>
        public ServiceReturn<List<int>> GetModelPerrmissions(string muid) {
            ServiceReturn<List<int>> ret = new ServiceReturn<List<int>>();
            try {
                IBaseModel model = FindModelByMUID(muid);
                if (model != null && model is IRequestPermissions) {
                    ret.Object = new List<int>((model as IRequestPermissions).Permissions);
                }
                ret.Sucess = true;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }

        /// <summary>
        /// Only a PortalGridView with a non-empty SelectFilter yields criteria; otherwise Sucess is
        /// true and Object is left unset. The returned DBCriteria is a new object holding the
        /// filter's items, so adding items to it leaves the grid's SelectFilter unchanged.
        /// </summary>
        public ServiceReturn<DBCriteria> GetGridSelectFilter(string muid) {
            ServiceReturn<DBCriteria> ret = new ServiceReturn<DBCriteria>();
            try {
                IBaseModel model = FindModelByMUID(muid);
                if (model is PortalGridView) {
                    PortalGridView g = model as PortalGridView;
                    if (g.SelectFilter != null && g.SelectFilter.DBCriteriaItemsCollection.Count > 0) {
                        DBCriteria d = new DBCriteria();
                        d.DBCriteriaItemsCollection.AddRange(g.SelectFilter.DBCriteriaItemsCollection);
                        ret.Object = d;
                    }
                }
                ret.Sucess = true;
            } catch (Exception ex) {
                ret.Exception = ex;
                ret.Sucess = false;
            }
            return ret;
        }

        /// <summary>
        /// Walks process, then node, then transition, all by name. A miss at any level throws
        /// NullReferenceException whose message names the level and value; for example a missing
        /// node "N" gives "Node: N". The catch returns that exception with Sucess false.
        /// </summary>
        public ServiceReturn<INodeTransition> GetTransition(string processName, string nodeName, string transition) {
            ServiceReturn<INodeTransition> ret = new ServiceReturn<INodeTransition>();
            try {
                IPortalProcess process = GetProcess(processName);
                if (process == null)
                    throw new NullReferenceException("Process: " + processName);
                IProcessNode processNode = GetProcessNode(process, nodeName);
                if (processNode == null)
                    throw new NullReferenceException("Node: " + nodeName);
                INodeTransition nodeTransition = GetNodeTransition(processNode, transition);
                if (nodeTransition == null)
                    throw new NullReferenceException("Transition: " + transition);
                ret.Object = nodeTransition;
                ret.Sucess = true;

            } catch (Exception ex)
            {
                ret.Exception = ex;
                ret.Sucess = false;
            }
            return ret;
        }

        /// <summary>
        /// Sucess is always true, and Object is set only when the UMID is a dictionary key. A null
        /// umid makes ContainsKey throw ArgumentNullException, which is not caught here.
        /// </summary>
        public ServiceReturn<IBaseModel> GetModel(string umid) {
            ServiceReturn<IBaseModel> ret = new ServiceReturn<IBaseModel>();
            ret.Sucess = true;
            if (m_ModelRepository != null && m_ModelRepository.ContainsKey(umid))
                ret.Object = m_ModelRepository[umid];
            return ret;
        }

        /// <summary>
        /// Clears the UMID index and refills it from m_Portal's pages and each page's
        /// PortalControls; a null portal leaves it empty. Pages are keyed through a cast to
        /// CBaseModel, so a page of any other type throws InvalidCastException. A repeated UMID
        /// throws InvalidOperationException at the point it is met, keeping the entries added
        /// before it.
        /// </summary>
        public void BuildModelRepository() {
            m_ModelRepository.Clear();
            if (m_Portal != null)
                foreach (PortalPage p in m_Portal.PageControlModel.Pages) {
                    if (m_ModelRepository.ContainsKey(((CBaseModel)p).UMID)) {
                        throw new InvalidOperationException("Duplicate UMID:" + ((CBaseModel)p).UMID +
                            " Page:" + p.PageName + "(" + ((CBaseModel)p).UMID + ")  Type: " + ((CBaseModel)p).Type);
                    }
                    m_ModelRepository.Add(((CBaseModel)p).UMID, p);
                    foreach (IPortalControl c in p.PortalControls) {
                        if (m_ModelRepository.ContainsKey(c.UMID)) {
                            throw new InvalidOperationException("Duplicate UMID:" + c.UMID +
                                " Control:" + c.ModelName + " Type: " + c.Type);
                        }
                        m_ModelRepository.Add(c.UMID, c);
                    }
                }
        }

        /// <summary>
        /// Returns null for an unknown UMID. A null muid makes TryGetValue throw, and the empty
        /// catch turns that into null as well.
        /// </summary>
        public IBaseModel FindModelByMUID(string muid) {
            IBaseModel ret = null;
            try {
                m_ModelRepository.TryGetValue(muid, out ret);
            } catch (Exception) {
            }
            return ret;
        }

        /// <summary>
        /// This helper and the two below return the first element whose name matches exactly, or
        /// null; GetTransition turns a null into an error.
        /// </summary>
        private IPortalProcess GetProcess(string processName) {
            foreach (IPortalProcess p in m_Portal.ProcessModel.ProcessCollection) {
                if (p.ProcessName == processName)
                    return p;
            }
            return null;
        }

        private IProcessNode GetProcessNode(IPortalProcess portalProcess, string nodeName) {
            foreach (IProcessNode p in portalProcess.Nodes) {
                if (p.Name == nodeName)
                    return p;
            }
            return null;
        }

        private INodeTransition GetNodeTransition(IProcessNode node, string transition) {
            foreach (INodeTransition t in node.TransitionCollection) {
                if (t.Name == transition)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// Same as GetModelPerrmissions, but for models implementing IRequestPermissions2, and it
        /// copies their PermissionItems instead of the integer list.
        /// </summary>
        public ServiceReturn<List<IRequestPermissionItem>> GetModelPerrmissions2(string muid) {
            ServiceReturn<List<IRequestPermissionItem>> ret = new ServiceReturn<List<IRequestPermissionItem>>();
            try {
                IBaseModel model = FindModelByMUID(muid);
                if (model != null && model is IRequestPermissions2) {
                    ret.Object = new List<IRequestPermissionItem>((model as IRequestPermissions2).PermissionItems);
                }
                ret.Sucess = true;
            } catch (Exception ex) {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }

        #endregion
    }
}
