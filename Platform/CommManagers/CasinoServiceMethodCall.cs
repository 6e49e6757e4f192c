using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// A call of one method on one or more servers, run on a worker thread. With return types,
    /// each returned transport object becomes the first of them that has a constructor taking it
    /// and the server; without, the transport objects are returned as they are. The events are
    /// raised on the worker thread, or on the cancelling one.
    /// </summary>
    public class CasinoServiceMethodCall : BaseMethodCall
    {
        private static readonly ConcurrentDictionary<BLBaseGUID, CasinoServiceMethodCall> runningCalls = new ConcurrentDictionary<BLBaseGUID, CasinoServiceMethodCall>();

        private readonly Type[] returnTypes;

        private readonly IReadOnlyList<IServer> servers;

        private int isFinished;

        public CasinoServiceMethodCall(MethodId methodId, object[] parameters, IServer server)
            : this(methodId, parameters, null, new[] { server })
        {
        }

        internal CasinoServiceMethodCall(MethodId methodId, object[] parameters, Type[] returnTypes, IReadOnlyList<IServer> servers)
            : base(parameters)
        {
            MethodId = methodId;
            this.returnTypes = returnTypes;
            this.servers = servers;
        }

        public event Action<BaseMethodCall> CallCompleted;

        public event Action<BaseMethodCall> CallFailed;

        /// <summary>
        /// The share of servers answered so far; raised only for calls on several servers.
        /// </summary>
        public event Action<CasinoServiceMethodCall, double?> ProgressChanged;

        public MethodId MethodId { get; }

        public BLBaseGUID CallId { get; } = new BLBaseGUID(Guid.NewGuid().ToString());

        /// <summary>
        /// Id of a server-side query to continue; no transport here keeps one, so it stays null.
        /// </summary>
        public string QueryId { get; }

        public long TotalRecords { get; private set; }

        public IReadOnlyList<object> ContextObjects { get; private set; }

        public void SetContextObjects(IEnumerable<object> contextObjects)
        {
            ContextObjects = contextObjects.ToList();
        }

        public void StartAsync()
        {
            runningCalls[CallId] = this;
            Task.Run(Run);
        }

        /// <summary>
        /// Fails the running call with this id at once and drops its result; false when none runs.
        /// </summary>
        public static bool Cancel(BLBaseGUID callId)
        {
            return runningCalls.TryGetValue(callId, out var call) && call.Finish(new OperationCanceledException("The call was cancelled."));
        }

        protected virtual string GetDescription()
        {
            return MethodId.Caption;
        }

        /// <summary>
        /// A filter that has a transport (a report's filter) is sent as that transport filter.
        /// </summary>
        private static object ToTransport(object parameter)
        {
            return parameter is BLBaseFilter && parameter is ITransportable transportable ? transportable.GetTransport() : parameter;
        }

        private void Run()
        {
            Exception error = null;

            try
            {
                var objects = new List<object>();

                for (var i = 0; i < servers.Count; i++)
                {
                    var server = servers[i];
                    var reply = ((ServerConnect)server).Transport.Call(MethodId.Name, ((object[])Parameters).Select(ToTransport).ToArray());

                    objects.AddRange(returnTypes == null ? reply.Objects : reply.Objects.Select(obj => Convert(obj, server)));
                    TotalRecords += reply.TotalRecords;

                    if (servers.Count > 1 && isFinished == 0)
                    {
                        ProgressChanged?.Invoke(this, (i + 1.0) / servers.Count);
                    }
                }

                ReturnedObjects = objects;
            }
            catch (Exception e)
            {
                error = e;
            }

            Finish(error);
        }

        private object Convert(object transport, IServer server)
        {
            var constructor = returnTypes.Select(type => MadeFrom(type, transport)).FirstOrDefault(found => found != null)
                ?? throw new TorsatraException("None of " + string.Join(", ", returnTypes.Select(type => type.Name)) + " is made from " + transport?.GetType().Name);

            return constructor.Invoke(new[] { transport, server });
        }

        /// <summary>
        /// The type's constructor that takes the transport object and the server; null when it has none.
        /// </summary>
        internal static ConstructorInfo MadeFrom(Type type, object transport)
        {
            return type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(constructor =>
            {
                var parameters = constructor.GetParameters();

                return parameters.Length == 2 && parameters[0].ParameterType.IsInstanceOfType(transport) && parameters[1].ParameterType == typeof(IServer);
            });
        }

        private bool Finish(Exception error)
        {
            if (Interlocked.Exchange(ref isFinished, 1) == 1)
            {
                return false;
            }

            runningCalls.TryRemove(CallId, out _);

            if (error == null)
            {
                CallCompleted?.Invoke(this);
            }
            else
            {
                MessageHelper.LogError(GetDescription() + " failed: " + error.Message, error);
                CallFailed?.Invoke(this);
            }

            return true;
        }
    }
}
