using System;

namespace DalbeRex.Tool.Views.DatabaseManager
{
    public class RequestDbManagerActionEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor, so handlers cannot change it.
        /// </summary>
        public DbManagerAction Action { get; private set; }

        public RequestDbManagerActionEventArgs(DbManagerAction action)
        {
            Action = action;
        }
    }
}
