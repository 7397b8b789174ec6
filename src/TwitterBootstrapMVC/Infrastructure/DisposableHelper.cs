/*
 * Runs the begin action when constructed and the end action on every Dispose call, so a using
 * block brackets its output.
 */
using System;

namespace TwitterBootstrapMVC.Infrastructure
{
    internal class DisposableHelper : IDisposable
    {
        public DisposableHelper(Action begin, Action end)
        {
            this.end = end;
            begin();
        }

        #region IDisposable Members

        public void Dispose()
        {
            end();
        }

        #endregion

        private Action end;
    }
}
