/*
 * Serializes work per client id. Wait polls a shared list under a lock until the id is absent,
 * then claims it, and Set frees it, so each Wait needs a matching Set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VALRETEC.Host {
    public class ThreadHelper {
        private static List<int> _clientIds = new List<int>();

        public static void Wait(int clientId) {
            while (true) {
                lock (_clientIds) {
                    if (!_clientIds.Contains(clientId)) {
                        _clientIds.Add(clientId);
                        return;
                    }
                }
                // The sleep happens outside the lock, so the current holder can call Set in the
                // meantime.
                Thread.Sleep(100);
            }
        }

        public static void Set(int clientId) {
            lock (_clientIds)
                _clientIds.Remove(clientId);
        }
    }
}
