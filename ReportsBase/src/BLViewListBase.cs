/*
 * Holds the rows of one report as a list of BLBase objects, fills it from an asynchronous server
 * call and keeps it current as single objects change. Init copies settings from a
 * ReportDescriptor. Load then builds a ReportMethodCall from the filter, the context objects and
 * the target servers, subscribes to the call's completion, failure and progress callbacks, and
 * starts it. On completion the contents are replaced with the returned objects whose type is
 * exactly TypeObject, the list registers with ReloadNotifyManager and CompleteLoad is raised;
 * Clear unregisters it. Refresh either merges changed objects in place or reloads everything, as
 * the descriptor decides. Every event is raised through MainManager.Invoke, and any exception from
 * a handler goes to MessageHelper.ProcessError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
   public class BLViewListBase : List<BLBase>, IViewer
   {
      /// <summary>
      /// Raised with true after a successful load and with false after a failed call; the early
      /// returns in Load do not raise it.
      /// </summary>
      public event Action<BLViewListBase, bool> CompleteLoad;

      public event EventHandler Refreshed;

      public event Action<BLViewListBase, double?> LoadingProgressChanged;

      public bool CanAddNewObjects { get; set; } = true;

      public bool VirtualApply { get; set; }

      public bool VisibleFilter { get; set; }

      public bool EnableRequery { get; set; } = true;

      public MethodId LoadingMethodId { get; private set; }

      public string CurrentQueryId { get; set; }

      public Type TypeFilter { get; private set; }

      public BLBaseFilter FilterLoad { get; set; }

      /// <summary>
      /// Holds servers, BL objects or GUIDs; they choose the target servers and, when the first one
      /// is not a ServerConnect, supply the IDs given to the filter. Both setters replace the whole
      /// list.
      /// </summary>
      private readonly List<object> contextIdObjects = new List<object>();

      public IReadOnlyList<object> ContextIdObjects
      {
         get { return contextIdObjects.AsReadOnly(); }
      }

      public void SetContextIdObject(object contextIdObject)
      {
         contextIdObjects.Clear();
      
         contextIdObjects.Add(contextIdObject);
      }

      public void SetContextIdObjects(IReadOnlyList<object> contextIdObjects)
      {
         this.contextIdObjects.Clear();
      
         this.contextIdObjects.AddRange(contextIdObjects);
      }

      public bool IsLoad { get; set; }

      public bool IsLoading { get; private set; }

      public bool HasRealData { get; private set; }

      public string Key { get; set; }

      public bool IgnoreContext { get; set; }

      /// <summary>
      /// The call in flight. Callbacks from any other call are ignored, so starting a new Load
      /// makes the results of the earlier call stale.
      /// </summary>
      private CasinoServiceMethodCall loadingMethod;

      public long TotalCountRecord { get; private set; }

      public double? Progress { get; private set; }   

      /// <summary>
      /// True once a progress value has arrived for the current load; Clear and Reset set Progress
      /// back to null.
      /// </summary>
      public bool IsLongTimeCall
      {
         get { return Progress.HasValue; }
      }

      public BLBaseGUID CallId { get; private set; }

      public bool IsShowAsCard { get; set; }

      public Type TypeObject { get; private set; }

      /// <summary>
      /// Each early return sets IsLoad to true but raises no CompleteLoad, so a caller waiting for
      /// that event gets nothing when there is no method id or the filter is not appliable.
      /// </summary>
      public void Load()
      {
         IsLoad = false;

         if (LoadingMethodId == null)
         {
            IsLoad = true;

            return;
         }

         if (FilterLoad != null && !FilterLoad.IsAppliable())
         {
            IsLoad = true;

            return;
         }

         loadingMethod = GetLoadMethod();

         if (loadingMethod == null)
         {
            IsLoad = true;

            return;
         }

         if (contextIdObjects != null)
         {
            loadingMethod.SetContextObjects(contextIdObjects);
         }

         CallId = loadingMethod.CallId;

         loadingMethod.CallCompleted += OnCallCompleted;

         loadingMethod.CallFailed += OnCallFailed;

         loadingMethod.ProgressChanged += OnLoadingProgressChanged;

         IsLoading = true;

         loadingMethod.StartAsync();
      }
      private void OnLoadingProgressChanged(CasinoServiceMethodCall methodCall, double? progress)
      {
         MainManager.Invoke(OnLoadingProgressChangedInternal, progress);
      }

      private void OnLoadingProgressChangedInternal(double? progress)
      {
         try
         {
            Progress = progress;

            LoadingProgressChanged?.Invoke(this, progress);
         }
         catch (Exception e)
         {
            MessageHelper.ProcessError(new TorsatraException("Progress changed error. MethodId : " + LoadingMethodId.Caption, e));
         }
      }

      /// <summary>
      /// Copied from the descriptor. When true, every Refresh discards the rows and runs Load again
      /// instead of merging the given objects.
      /// </summary>
      private bool fullReloadByChangedObjects;

      private void Reload()
      {
         Clear();

         Load();
      }

      private void OnRefreshedInternal()
      {
         try
         {
            Refreshed?.Invoke(this, EventArgs.Empty);
         }
         catch (Exception e)
         {
            MessageHelper.ProcessError(e);
         }
      }

      public void Refresh(BLBase obj)
      {
         Refresh(new[] { obj });
      }

      /// <summary>
      /// Each non-null object is merged through RefreshObject, and Refreshed is raised only if at
      /// least one merge changed the list. For example, with one object unknown to the list and one
      /// found by Guid, the second returns true, so IsLoad is set and the event fires. With a full
      /// reload configured, the objects and the context are ignored.
      /// </summary>
      public void Refresh(IReadOnlyList<BLBase> objects, IReadOnlyList<object> context = null)
      {
         if (fullReloadByChangedObjects)
         {
            Reload();

            return;
         }

         var isChanged = false;

         foreach (var obj in objects)
         {
            if (obj == null)
            {
               continue;
            }

            var sourceChanged = RefreshObject(obj, context);

            isChanged |= sourceChanged;
         }

         if (!isChanged)
         {
            return;
         }

         IsLoad = true;

         OnRefreshed();
      }

      private void OnRefreshed()
      {
         MainManager.Invoke(OnRefreshedInternal);
      }

      /// <summary>
      /// Drops the distributed query id, both in the filter and here, so the next GetLoadMethod
      /// hands null to the parameters and a fresh query starts.
      /// </summary>
      public void Reset()
      {
         FilterLoad?.SetQuery(null);
         
         CurrentQueryId = null;
      
         Progress = null;
      }

      private string reportPath;

      /// <summary>
      /// The path is stored even when no descriptor is given; the other settings then keep their
      /// previous values.
      /// </summary>
      public void Init(ReportDescriptor type, string path)
      {
         reportPath = path;
         
         if (type == null)
         {
            return;
         }

         LoadingMethodId = type.LoadingMethodId;

         VisibleFilter = type.VisibleFilter;

         IsShowAsCard = type.IsShowAsCard;

         fullReloadByChangedObjects = type.FullReloadByChangedObjects;

         TypeObject = type.TargetObjectType;

         TypeFilter = type.FilterReportType;
      }

      private void OnCallFailed(BaseMethodCall call)
      {
         if (call != loadingMethod)
         {
            return;
         }

         Clear();

         IsLoad = true;

         loadingMethod = null;

         CallId = null;

         OnCompleteLoad(false);
      }

      /// <summary>
      /// Clear runs first and unregisters the list from ReloadNotifyManager. Register below adds it
      /// back, so the list stays registered only while it holds loaded data.
      /// </summary>
      protected virtual void OnCallCompleted(BaseMethodCall call)
      {
         if (call != loadingMethod)
         {
            return;
         }

         Clear();

         // The match is by exact type, so objects of derived types and any other returned objects
         // are left out.
         AddRange(call.ReturnedObjects.Where(obj => obj.GetType() == TypeObject).Cast<BLBase>().ToList());

         var method = (CasinoServiceMethodCall)call;

         // Kept so a later Load can pass the same query id to the parameters that support
         // distributed queries.
         CurrentQueryId = method.QueryId;

         TotalCountRecord = method.TotalRecords;

         FilterLoad?.SetChanged(false);

         IsLoad = true;

         HasRealData = true;

         ReloadNotifyManager.Instance.Register(this);

         OnCompleteLoad(true);

         loadingMethod = null;

         CallId = null;
      }

      private void OnCompleteLoad(bool isLoaded)
      {
         MainManager.Invoke(OnCompleteLoadInternal, isLoaded);
      }

      private void OnCompleteLoadInternal(bool isLoaded)
      {
         try
         {
            CompleteLoad?.Invoke(this, isLoaded);
         }
         catch (Exception e)
         {
            MessageHelper.ProcessError(new TorsatraException("Loading error. MethodId : " + LoadingMethodId.Caption, e));
         }
      }
      /// <summary>
      /// Each parameter that implements IDistributeQuerySupport with support turned on receives
      /// CurrentQueryId, which is null before the first completed load and after Reset.
      /// </summary>
      private CasinoServiceMethodCall GetLoadMethod()
      {
         var call = new ReportMethodCall(LoadingMethodId, GetLoadParameters(), new[] { TypeObject }, GetTargetServers(), reportPath);

         foreach (var obj in (object[])call.Parameters)
         {
            var supportable = obj as IDistributeQuerySupport;

            if (supportable != null && supportable.IsDistributeQuerySupport)
            {
               supportable.SetQuery(CurrentQueryId);
            }
         }

         return call;
      }

      /// <summary>
      /// If the context list is itself IFragmented, its fragment keys are used. Otherwise each
      /// context object is mapped to a server: an IServer is used directly, and BLBase and BLGUID
      /// give their Server. Only BLGUID entries are checked against servers already collected. For
      /// example, two GUIDs on server A followed by a BLBase on A give [A, A], and objects of any
      /// other type add nothing.
      /// </summary>
      public IReadOnlyList<IServer> GetTargetServers()
      {
         if (contextIdObjects == null)
         {
            throw new NullReferenceException("contextIdObjects");
         }

         IList<ServerConnect> servers;

         var fragmented = contextIdObjects as IFragmented;

         if (fragmented != null)
         {
            servers = fragmented.GetFragmentKeys().Cast<ServerConnect>().ToList();
         }
         else
         {
            servers = new List<ServerConnect>();

            foreach (var obj in contextIdObjects)
            {
               ServerConnect server = null;

               if (obj is IServer)
               {
                  server = (ServerConnect)obj;
               }
               else if (obj is BLBase)
               {
                  server = (ServerConnect)((BLBase)obj).Server;
               }
               else if (obj is BLGUID)
               {
                  server = (ServerConnect)((BLGUID)obj).Server;

                  if (servers.Contains(server))
                  {
                     server = null;
                  }
               }

               if (server != null)
               {
                  servers.Add(server);
               }
            }
         }

         return servers.Cast<IServer>().ToList();
      }
    
      /// <summary>
      /// An empty filter means the call takes no parameters. When the first context object is not a
      /// ServerConnect, the context is treated as IDs. If TypeFilter is IGUIDArray, the converted
      /// GUID array is sent in place of the filter; otherwise an IGUIDListFilter gets its Ids from
      /// the context. First() throws on an empty context.
      /// </summary>
      protected virtual object[] GetLoadParameters()
      {
         if (FilterLoad is BLEmptyFilter)
         {
            return new object[0];
         }
         
         if (!(contextIdObjects.First() is ServerConnect))
         {
            if (TypeFilter == typeof(IGUIDArray))
            {
               return
                  new object[]
                  {
                     BLHelper.ConvertBLGUIDArray(
                        contextIdObjects.Cast<BLBaseGUID>().ToList())
                  };
            }
            
            var IDListFilter = FilterLoad as IGUIDListFilter;
            
            if (IDListFilter == null && TypeFilter == typeof(IGUIDListFilter))
            {
               throw new ArgumentException("IGUIDListFilter cannot be null");
            }
            
            if (IDListFilter != null)
            {
               IDListFilter.Ids = new BLGUIDList(contextIdObjects);
            }
         }
         
         return new object[] { FilterLoad };
      }


      /// <summary>
      /// A new object that carries a ContextId is accepted when that id matches a context entry,
      /// whatever CanAddNewObjects says. Any other object needs CanAddNewObjects and a server among
      /// GetTargetServers.
      /// </summary>
      protected virtual bool IsSuitableNewObject(BLBase obj, IReadOnlyList<object> context)
      {
         if (!(contextIdObjects.First() is ServerConnect))
         {
            INewContextObject curObject = obj as INewContextObject;
            
            if (curObject != null)
            {
               return CheckContexts(contextIdObjects, curObject.ContextId);
            }
         }
         
         return CanAddNewObjects && GetTargetServers().Contains(obj.Server);
      }

      private BLBase FindOldObject(BLBase newObject)
      {
         return FindByGuid(newObject.Guid);
      }

      public BLBase FindByGuid(BLGUID guid)
      {
         return this.FirstOrDefault(obj => guid.Equals(obj.Guid));
      }

      /// <summary>
      /// This also resets the loading flags, TotalCountRecord and Progress, and unregisters from
      /// ReloadNotifyManager. It is not an override, so calling Clear through a List&lt;BLBase&gt;
      /// reference runs only the base method.
      /// </summary>
      public void Clear()
      {
         base.Clear();

         OnClear();

         TotalCountRecord = 0;

         Progress = null;
      }

      private void OnClear()
      {
         IsLoading = false;

         IsLoad = false;

         ReloadNotifyManager.Instance.Unregister(this);
      }

      /// <summary>
      /// A new object of exactly TypeObject is appended if it is suitable. Any other object is
      /// matched by Guid. A ChangedPropertyContainer updates the existing row's properties and
      /// marks it Changed, and this is checked before the type test. A Deleted object only marks
      /// the existing row Deleted and leaves it in the list. Any other object replaces the row at
      /// the same index, so the row keeps its position.
      /// </summary>
      private bool RefreshObject(BLBase obj, IReadOnlyList<object> context)
      {
         if (obj.StatusState == ObjectStatus.New)
         {
            if (TypeObject != obj.GetType())
            {
               return false;
            }

            if (!IsSuitableNewObject(obj, context))
            {
               return false;
            }

            Add(obj);

            return true;
         }

         var oldObject = FindOldObject(obj);

         if (oldObject == null)
         {
            return false;
         }

         var propertyChanged = obj as ChangedPropertyContainer;

         if (propertyChanged != null)
         {
            oldObject.StatusState = ObjectStatus.Changed;

            oldObject.UpdateProperties(propertyChanged.Data);

            return true;
         }

         if (TypeObject != obj.GetType())
         {
            return false;
         }

         if (obj.StatusState == ObjectStatus.Deleted)
         {
            oldObject.StatusState = obj.StatusState;
         }
         else
         {
            int statusIndex = IndexOf(oldObject);

            Remove(oldObject);

            Insert(statusIndex, obj);
         }

         return true;
      }

      /// <summary>
      /// An entry matches when it is a BLBase with an equal Guid or a BLGUID equal to guid; entries
      /// of other types are skipped.
      /// </summary>
      protected static bool CheckContexts(IReadOnlyList<object> firstContext, BLGUID guid)
      {
         foreach (var context in firstContext)
         {
            var idBLObject = context as BLBase;
            
            if (idBLObject != null)
            {
               if (idBLObject.Guid.Equals(guid))
               {
                  return true;
               }
               continue;
            }
            
            var idGuid = context as BLGUID;
            
            if (idGuid != null)
            {
               if(idGuid.Equals(guid))
               {
                  return true;
               }
               continue;
            }
         }
         
         return false;
      }

      /// <summary>
      /// The base class accepts every filter.
      /// </summary>
      public virtual bool ApplyFilter(BLBaseFilter filter)
      {
         return true;
      }
   }
}
