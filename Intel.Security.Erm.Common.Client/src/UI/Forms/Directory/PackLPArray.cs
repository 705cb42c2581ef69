/*
 * Copies a managed string array into COM task memory as a block of pointers to UTF-16 strings, for
 * native code that expects such an array. The block and every string stay allocated until the
 * finalizer frees them.
 */
using System;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    public sealed class packLPArray {
        nint taskAlloc;
        readonly int _length;           // just convenient for destructor
        nint[] _strings;

        public packLPArray(string[] theArray) {
            int sizeOfPtr = IntPtr.Size;
            int allocSize;
            // With a null array nothing is allocated and arrayPtr returns zero.
            if (theArray != null) {
                _length = theArray.Length;
                _strings = new nint[_length];
                allocSize = _length * sizeOfPtr;
                taskAlloc = Marshal.AllocCoTaskMem(allocSize);
                // Each pointer is written at index times pointer size. For example, three strings
                // in a 64-bit process give a 24-byte block with slots at offsets 0, 8 and 16.
                for (int i = _length - 1; i >= 0; i--) {
                    _strings[i] = Marshal.StringToCoTaskMemUni(theArray[i]);
                    Marshal.WriteIntPtr(taskAlloc, i * sizeOfPtr, _strings[i]);
                }
            }
        }

        public nint arrayPtr {
            get { return taskAlloc;  }
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so arrayPtr stays valid only
        /// while the object is still reachable.
        /// </summary>
        ~packLPArray() {
            if (taskAlloc != IntPtr.Zero) {
                Marshal.FreeCoTaskMem(taskAlloc);
                int xferAllocSize = _length;
                while (xferAllocSize-- != 0) {
                    Marshal.FreeCoTaskMem(_strings[xferAllocSize]);
                }
            }
        }
    }
}
