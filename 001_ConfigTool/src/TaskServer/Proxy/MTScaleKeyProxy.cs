/*
 * Declares the entry points of a native library, called with stdcall and with each string argument
 * marshalled as an ANSI copy. Because three functions return IntPtr instead of string, the
 * marshaller neither converts nor releases their native results, which leaves both jobs to the
 * caller.
 */
using System;
using System.Runtime.InteropServices;

namespace TaskServer.Proxy
{
    public class MTScaleKeyProxy
    {
        //释放内存  svc调用不释放c++分配的内存，内存很快被撑满
         [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void Free(IntPtr p);

        /// <summary>
        /// The bool parameter and the bool result of CloseProcess use the default marshalling,
        /// which is a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr ExecuteTaskInString(string szTaskID, string szInput, bool bSynch);

        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr QueryStatus(string szInput);

        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SetParamsInString(string szInput);

        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool CloseProcess();
    }
}
