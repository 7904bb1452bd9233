/*
 * Declares the entry points of the native scale library for platform invoke, all with ANSI strings
 * and the stdcall convention. The three IntPtr-returning calls hand back a reply string allocated
 * on the native side, which the shown callers copy and then release with Free. CloseProcess
 * returns a plain bool.
 */
using System;
using System.Runtime.InteropServices;
using PRIRONOR.Common.Serialization.XmlSerialize;
using PRIRONOR.Common.Data;

namespace Landavio.Store.TaskServer.Transmission
{
    public class MTScaleKeyProxy
    {
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void Free(IntPtr p);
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
