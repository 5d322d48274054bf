/*
 * A summary interface gives a passage plan's id, name, times and route; the full one adds port
 * names and the plan as PDF bytes.
 */
using System;

namespace ZalroVan.BL.Routes
{
    interface IPassagePlanInfo
    {
        int Id { get; }

        string Name { get; }

        DateTime CreationDate { get; }

        DateTime DepartureTime { get; }

        DateTime ArrivalTime { get; }

        IRoute Route { get; }
    }

    interface IPassagePlan : IPassagePlanInfo
    {
        string DeparturePort { get; }
        string ArrivalPort { get; }
        Byte[] SerializedToPdfData { get; }
    }
}
