using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    /// <summary>
    /// Owns a list of cleanup entries and disposes them together when the context itself is
    /// disposed.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        // The linked list used to hold cleanup requests
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        ///<summary>Processes the clean up list calling Dispose on those that are IDisposable</summary>
        private void dispose_worker()
        {
            // Call dispose on each doing additional clean up
            LinkedList<object>.Enumerator it = _clean_up_list.GetEnumerator();
            // Entries are disposed head to tail, in the order they were added; an empty list does
            // nothing.
            if (it.MoveNext())
            {
                do
                {
                    // Entries that are not IDisposable are skipped rather than rejected.
                    IDisposable d = it.Current as IDisposable;
                    if (d != null)
                        d.Dispose();
                } while (it.MoveNext());
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing runs, so entries are released only through an explicit
            // Dispose call.
            if (disposing)
            {
                dispose_worker();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization of this instance is not requested.
            GC.SuppressFinalize(this);
        }
    }  // End marshal_context class


    /// <summary>
    /// A context node to automatically clean up a char* value.
    /// </summary>
    internal unsafe class NativePointerHandle : context_node_base, IDisposable
    {
        private sbyte* _ptr;

        /// <summary>
        /// Frees the unmanaged resources associated with this node.
        /// </summary>
        private void release_native()
        {
            NativeMethods.freeNativeString(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeMethods.freeNativeString(_ptr);
            }
            else
            {
                release_native();
            }
        }

        /// <summary>Clean up the managed resources (like a destructor)</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }  // End NativePointerHandle class


    /// <summary>
    /// A context node to safely convert and automatically clean up a wchar_t* value.
    /// </summary>
    internal class UnicodeStringHolder : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Copies the string into unmanaged memory and hands out a pointer to it.
        /// </summary>
        public unsafe UnicodeStringHolder(char** _to_object, string _from_object)
        {
            // A null string yields IntPtr.Zero, so the caller receives a null pointer and the zero
            // check in Dispose skips the free.
            IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
            // The pointer written out refers to this copy and stays valid only until the holder is
            // disposed.
            _ip = ip;
            *_to_object = (char*)_ip.ToPointer();
        }

        /// <summary>
        /// Frees the unmanaged resources associated with this node.
        /// </summary>
        private void release_native()
        {
            // if our IntPtr is not NULL...
            if (_ip != IntPtr.Zero)
            {
                // Free the unmanaged memory
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // if our IntPtr is not NULL...
                if (_ip != IntPtr.Zero)
                {
                    // Free the unmanaged memory
                    Marshal.FreeHGlobal(_ip);
                }
            }
            else
            {
                release_native();
            }
        }

        /// <summary>
        /// Disposes of the managed resources (like a destructor).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }  // End UnicodeStringHolder class
}
