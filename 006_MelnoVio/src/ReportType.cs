/*
 * Lists five report kinds as an enum, numbered zero to four in declaration order.
 */
using System.Windows.Forms;
using FastReport;
using Npgsql;

namespace MelnoVio
{
    internal enum ReportType
    {
        IndividualLostCalls,
        AnswUnder,
        AnswOver,
        TotalAnswUnder,
        TotalAnswOver
    }
}
