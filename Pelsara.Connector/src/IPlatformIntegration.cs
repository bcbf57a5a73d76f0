/*
 * Abstracts how the connector runs delayed work, repeated work and logging on the host platform.
 */
using System;

namespace Pelsara.Connector
{
    public interface IPlatformIntegration
    {
        void ExecuteAsync(Action action, TimeSpan? delay = null);
        void ExecuteLoopedAsync(TimeSpan interval, Func<bool> coroutine);
        void Log(string message);
    }
}
