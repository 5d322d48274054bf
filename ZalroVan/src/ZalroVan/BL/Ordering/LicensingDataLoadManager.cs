/*
 * Loads route licensing data in the background for vessel and route pairs and hands each result to
 * a caller's callback on the WPF dispatcher. Requests go into a shared concurrent queue. Up to
 * four worker tasks, one per slot of _tasks, drain that queue and free their slot once it is
 * empty. A request still waiting can be cancelled: its callback is called at once with nulls, and
 * the worker skips it.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Linq;

using System.Threading.Tasks;

using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Менеджер загрузки лицензионной информации
    /// </summary>
    internal static class LicensingDataLoadManager
    {

        #region Методы (публичные)
        /// <summary>
        /// Запуск загрузки данных
        /// </summary>
        public static void LoadLicensingData(LicensingDataLoadInfo info)
        {
            if (info == null)
                return;

            lock (_queue)
                _queue.Enqueue(info);
            // A worker starts only in a free slot. When all four slots are busy, the request waits
            // in the queue for a running worker.
            lock (_tasks)
            {
                for (int i = 0; i < _tasks.Length; i++)
                {
                    if (_tasks[i] == null)
                    {
                        // Copied so the task clears its own slot after LoadData returns, letting a
                        // later call reuse that slot.
                        int index = i;
                        _tasks[i] = Utils.StartStaTask(() =>
                        {
                            LoadData();
                            lock (_tasks)
                                _tasks[index] = null;
                        });
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Остановка загрузки данных
        /// </summary>
        public static void CancelLoadingData(int vesselId, int routeId)
        {
            Action<bool?, RouteLicensingDataViewModel> postLoadAction = null;
            lock (_queue)
            {
                // Only requests still in the queue are found, and only the first match for the
                // pair is marked. Once a worker has taken a request, cancelling it has no effect
                // and its result still arrives.
                var loadInfo = _queue?.FirstOrDefault(i => i.VesselId == vesselId && i.RouteId == routeId);
                if (loadInfo != null)
                {
                    loadInfo.IsCancelled = true;
                    postLoadAction = loadInfo.PostLoadAction;
                }
            }

            if (postLoadAction == null)
                return;

            // The callback gets (null, null) as the cancel signal. It runs on the UI thread and is
            // posted asynchronously when called from another thread.
            if (!Application.Current.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => postLoadAction(null, null)));
                return;
            }
            
            postLoadAction(null, null);
        }
        #endregion
        #region Методы (внутренние)
        /// <summary>
        /// Потоковый метод обработки очереди загрузки
        /// </summary>
        private static void LoadData()
        {
            // Runs until the queue is empty. Cancelled requests and requests without a callback
            // are dropped here.
            while (_queue.TryDequeue(out var info))
            {
                if (info is null || info.PostLoadAction is null || info.IsCancelled)
                    continue;

                RouteLicensingDataViewModel licensingData;
                var isSuccess = UserConfigurationManager.Instance.GetRouteLicensingData(info.VesselId, info.RouteId, out licensingData);
                // The licensing state is computed from the groups' states, built here once.
                licensingData?.InitializeRouteLicensingGroupsInfo();
                var postLoadAction = info.PostLoadAction;
                // The null-conditional dispatcher means nothing is delivered when no Application
                // is running.
                Application.Current?.Dispatcher?.BeginInvoke(new Action(() => postLoadAction(isSuccess, licensingData)));
            }
        }
        #endregion
        #region Поля
        /// <summary>
        /// Declared before _tasks because static initializers run in textual order. The pool size
        /// is fixed when the array is created.
        /// </summary>
        private static int _taskCount = 4;
        private static readonly Task[] _tasks = new Task[_taskCount];
        private static readonly ConcurrentQueue<LicensingDataLoadInfo> _queue = new ConcurrentQueue<LicensingDataLoadInfo>();
        #endregion
        #region Вспомагательные классы
        /// <summary>
        /// One request. CancelLoadingData sets IsCancelled under the queue lock, and the worker
        /// checks it before loading.
        /// </summary>
        public class LicensingDataLoadInfo
        {
            public LicensingDataLoadInfo(int vesselId, int routeId, Action<bool?, RouteLicensingDataViewModel> postLoadAction)
            {
                VesselId = vesselId;
                RouteId = routeId;
                PostLoadAction = postLoadAction;
            }
            public int VesselId { get; }
            public int RouteId { get; }
            public Action<bool?, RouteLicensingDataViewModel> PostLoadAction { get; }
            public bool IsCancelled { get; set; }
        }
        #endregion
    }
}
