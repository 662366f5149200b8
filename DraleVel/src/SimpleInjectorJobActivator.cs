/*
 * Lets Hangfire build job objects from the SimpleInjector container. For each job run, Hangfire
 * calls BeginScope, resolves services through the returned JobScope and then disposes it. As a
 * result, services registered with async scoping share one instance per run.
 */
using System;
using Hangfire;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace DraleVel
{
    public sealed class SimpleInjectorJobActivator : JobActivator
    {
        private readonly Container _container;

        public SimpleInjectorJobActivator(Container container)
        {
            _container = container;
        }

        public override object ActivateJob(Type jobType)
        {
            return _container.GetInstance(jobType);
        }

        public override JobActivatorScope BeginScope(JobActivatorContext c)
        {
            return new JobScope(_container);
        }

        private sealed class JobScope : JobActivatorScope
        {
            private readonly Container _container;
            private readonly Scope _scope;

            public JobScope(Container container)
            {
                _container = container;
                // The scope starts in the constructor and stays ambient for the current async flow
                // until DisposeScope ends it.
                _scope = AsyncScopedLifestyle.BeginScope(container);
            }

            public override object Resolve(Type type)
            {
                return _container.GetInstance(type);
            }

            public override void DisposeScope()
            {
                _scope?.Dispose();
            }
        }
    }
}
