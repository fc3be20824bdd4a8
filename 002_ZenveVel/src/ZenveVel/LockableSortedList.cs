/*
 * A string-keyed sorted list whose callers lock and unlock it explicitly with Monitor on its
 * collection SyncRoot, so several steps can run under one lock.
 */
using System.Collections.Generic;
using Braletor.SQLite.LorreVia;

namespace ZenveVel
{
    internal class LockableSortedList : SortedList<string, object>
    {
        public void @lock()
        {
            System.Threading.Monitor.Enter(((System.Collections.ICollection)this).SyncRoot);
        }

        public void unlock()
        {
            System.Threading.Monitor.Exit(((System.Collections.ICollection)this).SyncRoot);
        }
    }
}
