// Stand-in for the Hangfire.MaximumConcurrentExecutions package (not served here): a job filter that lets at most
// maxConcurrentJobs executions of the same job method run at once, through the storage's distributed locks (one lock
// per slot). A job that finds no free slot within timeoutInSeconds (trying every pollingIntervalInSeconds) fails,
// and Hangfire's automatic retry runs it later.
using System;
using System.Threading;
using Hangfire.Common;
using Hangfire.Server;
using Hangfire.Storage;

namespace Hangfire
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class MaximumConcurrentExecutionsAttribute : JobFilterAttribute, IServerFilter
    {
        private const string ChaveDaVaga = "MaximumConcurrentExecutions:Lock";
        private readonly int _maximo;
        private readonly TimeSpan _espera;
        private readonly TimeSpan _intervalo;

        public MaximumConcurrentExecutionsAttribute(int maxConcurrentJobs, int timeoutInSeconds = 60, int pollingIntervalInSeconds = 1)
        {
            if (maxConcurrentJobs < 1) throw new ArgumentOutOfRangeException(nameof(maxConcurrentJobs));
            _maximo = maxConcurrentJobs;
            _espera = TimeSpan.FromSeconds(timeoutInSeconds);
            _intervalo = TimeSpan.FromSeconds(Math.Max(pollingIntervalInSeconds, 0));
        }

        public void OnPerforming(PerformingContext filterContext)
        {
            var recurso = $"{filterContext.BackgroundJob.Job.Type.FullName}.{filterContext.BackgroundJob.Job.Method.Name}";
            var limite = DateTime.UtcNow + _espera;
            while (true)
            {
                for (int vaga = 0; vaga < _maximo; vaga++)
                {
                    try
                    {
                        filterContext.Items[ChaveDaVaga] = filterContext.Connection.AcquireDistributedLock($"{recurso}:{vaga}", TimeSpan.Zero);
                        return;
                    }
                    catch (DistributedLockTimeoutException) { }
                }
                if (DateTime.UtcNow >= limite)
                    throw new DistributedLockTimeoutException(recurso);
                Thread.Sleep(_intervalo);
            }
        }

        public void OnPerformed(PerformedContext filterContext)
        {
            if (filterContext.Items.TryGetValue(ChaveDaVaga, out var trava)) ((IDisposable)trava).Dispose();
        }
    }
}
