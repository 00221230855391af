/*
 * Opens links. A gateway reference runs its action in-process for target _self, and a string
 * address goes to Process.Start when the target is _top or no parameters are given.
 */
using System;
using System.Diagnostics;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Gateways;

namespace Gizmox.WebGUI.Forms
{
    public class Link
    {
        /// <summary>
        /// Does nothing with the reference.
        /// </summary>
        public static void Open(GatewayReference gatewayRef)
        {
        }
        public static void Open(GatewayReference gatewayRef, LinkParameters prms)
        {
            // Only _self acts, and other targets have no effect; a null prms throws here when
            // Target is read.
            if (prms.Target == "_self")
            {
                if (gatewayRef.Action != null)
                {
                    gatewayRef.Control.ProcessRequest(new WGXContext(), gatewayRef.Action);
                }
            }
           
        }

        public static void Open(string link, LinkParameters prms)
        {
            if (prms == null || prms.Target == "_top")
            {
                
                // Any javascript window.open wrapper is peeled off first:
                // "javascript:void(window.open('X'))" becomes "X".
                if (link.Contains("javascript:void(window.open('"))
                {
                    link = link.Replace("javascript:void(window.open('", string.Empty);
                    link = link.Replace("'))", string.Empty);
                }
                System.Diagnostics.Process.Start(link);
            }
        }

    }
}
