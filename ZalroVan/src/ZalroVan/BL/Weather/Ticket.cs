/*
 * Holds a wait handle and a list of weather data that can be shared: the copy constructor makes a
 * non-owning ticket over the same event and list, and Reset clears both and marks the ticket as
 * owning again.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZalroVan.BL.Weather
{
    class Ticket : IDisposable
    {
        public Ticket()
        {
            Event = new ManualResetEvent(false);
            Data = new List<WeatherData>();
            IsOwn = true;
        }

        public Ticket(Ticket ticket)
        {
            Event = ticket.Event;
            Data = ticket.Data;
            IsOwn = false;
        }

        public bool IsOwn { get; private set; }

        public ManualResetEvent Event { get; private set; }

        public List<WeatherData> Data { get; private set; }

        public void Reset()
        {
            Event.Reset();

            Data.Clear();
            IsOwn = true;
        }

        #region IDisposable

        /// <summary>
        /// A copy holds the same event instance, so disposing either the original or a copy
        /// disposes that shared event.
        /// </summary>
        public void Dispose()
        {
            if (Event != null)
            {
                Event.Dispose();
                Event = null;
            }
        }

        #endregion
    }
}
