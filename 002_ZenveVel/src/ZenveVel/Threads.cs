/*
 * Thread entry points that poll until a flag clears: iterate drives the native core every 30 ms
 * under its lock, and the two call loops raise duration and quality updates every 1 and 2.5
 * seconds while the call is active. Each one receives its target as an Object and casts it.
 */
using System;
using System.Threading;

namespace ZenveVel
{
    internal class PrinelioRunLoop
    {
        public static unsafe void iterate(Object obj)
        {
            PrinelioCore inst = (PrinelioCore)obj;
            if (inst.isRunning())
            {
                do
                {
                    // The lock covers only the native iterate call and is released before the
                    // sleep, so the core is not held while this thread waits.
                    inst.@lock();
                    NativeMethods.linphone_core_iterate(inst.getLinphoneCore());
                    inst.unlock();
                    Thread.Sleep(30);
                }
                while (inst.isRunning());
            }
        }
    }

    internal class PrinelioChronometer
    {
        public static void run(Object obj)
        {
            PrinelioCall call = (PrinelioCall)obj;
            if (call.isCalling())
            {
                do
                {
                    call.throwDisplayDuration();
                    Thread.Sleep(1000);
                }
                while (call.isCalling());
            }
        }
    }

    internal class PrinelioQualityChecker
    {
        public static void run(Object obj)
        {
            PrinelioCall call = (PrinelioCall)obj;
            if (call.isCalling())
            {
                do
                {
                    call.throwDisplayQuality();
                    Thread.Sleep(2500);
                }
                while (call.isCalling());
            }
        }
    }
}
