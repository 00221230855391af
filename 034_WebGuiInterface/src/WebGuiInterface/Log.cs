/*
 * Receives error messages and exceptions from the diagnostics and network-table code.
 */
using System;

namespace WebGuiInterface
{
    public static class Log
    {
        public static void Exception (Exception ex)
        {
        }

        public static void Error (string err)
        {
        }
    }
}
