/*
 * Downloads a bzip2-compressed piracy incident feed asynchronously and stores it in the current
 * configuration's piracy state. UpdatePiracyData starts a WebClient read and sets a busy flag, so
 * calls made while a download is pending return early. The completion handler decompresses the
 * stream, reads a 32-bit length prefix followed by that many bytes of UTF-8 JSON, and deserializes
 * them. It then hands the result to ApplyDataUpdate, clearing the flag whether or not this
 * succeeds. ApplyDataUpdate derives the data range and a default filter window from the incident
 * timestamps.
 */
namespace ZalroVan.BL
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Net;
    using System.Text;

    using Ionic.BZip2;

    using Newtonsoft.Json;

    using ZalroVan.Configurations;

    internal class PiracyDataLoader
    {
        /// <summary>
        /// The PiracyDataAddress application setting overrides the built-in default address.
        /// </summary>
        private static readonly string PiracyDataAddress = ConfigurationManager.AppSettings["PiracyDataAddress"] ?? "https://piracydata.example/portaldata/PiracyIncidents.bz2";

        /// <summary>
        /// Set when a download starts; cleared by the completion handler or by a failed start.
        /// </summary>
        private bool _isLoadingData;

        public void UpdatePiracyData()
        {
            try
            {
                if (_isLoadingData)
                {
                    return;
                }
                _isLoadingData = true;
                var client = new WebClient();
                client.OpenReadCompleted += OnIncidentsDataOpenReadCompleted;
                client.OpenReadAsync(new Uri(PiracyDataAddress, UriKind.Absolute));
            }
            catch
            {
                // If starting the request throws, the flag is cleared so a later call can try
                // again.
                _isLoadingData = false;
            }
        }

        private void OnIncidentsDataOpenReadCompleted(object sender, OpenReadCompletedEventArgs openReadCompletedEventArgs)
        {
            try
            {
                // A network error or a missing result ends here; the finally block still clears
                // the flag.
                if (openReadCompletedEventArgs.Error != null || openReadCompletedEventArgs.Result == null)
                {
                    return;
                }
                Stream bz2FileLoader = new BZip2InputStream(openReadCompletedEventArgs.Result);
                // The decompressed payload begins with a little-endian 4-byte length; for example,
                // the bytes 10 27 00 00 announce 10000 bytes of JSON.
                int jsonDataSize = new BinaryReader(bz2FileLoader).ReadInt32();
                var jsonData = new byte[jsonDataSize];
                var offset = 0;
                while (offset < jsonDataSize)
                {
                    // Read may return fewer bytes than requested, so the loop continues until the
                    // buffer is full; a stream that ends early breaks out and leaves the rest of
                    // the buffer zero-filled.
                    var read = bz2FileLoader.Read(jsonData, offset, jsonDataSize - offset);
                    if (read <= 0)
                    {
                        break;
                    }
                    offset += read;
                }
                // Any decompression or deserialization failure falls into the empty catch, leaving
                // the stored state untouched.
                var database = JsonConvert.DeserializeObject<PiracyIncidentDatabase>(Encoding.UTF8.GetString(jsonData, 0, jsonData.Length));
                ApplyDataUpdate(database);
            }
            catch
            {
            }
            finally
            {
                _isLoadingData = false;
            }
        }

        /// <summary>
        /// Save the data and update the configuration
        /// </summary>
        /// <param name="database">The database.</param>
        /// <remarks>Was separated to speed up unit testing</remarks>
        protected virtual void ApplyDataUpdate(PiracyIncidentDatabase database)
        {
            // The out variables are named opposite to their contents: lastTime receives the
            // earliest timestamp and firstTime the latest, so DataStartTimestamp gets the earliest
            // and DataEndTimestamp the latest.
            var state = CurrentConfiguration.Instance.PiracyState;
            if (database != null)
            {
                DateTime lastTime, firstTime;
                database.FindExtremumTimes(out lastTime, out firstTime);
                state.DataStartTimestamp = lastTime;
                state.DataEndTimestamp = firstTime;
                // The filter window covers at most the last three months. Data spanning ten months
                // starts the filter three months before the latest incident, while data spanning
                // two months starts it at the earliest incident.
                state.FilterStartTimestamp = lastTime < firstTime.AddMonths(-3) ? firstTime.AddMonths(-3) : lastTime;
                state.FilterEndTimestamp = firstTime;
                state.DataPublishTime = database.PublishedOn;
                state.ReportFileSize = (int)database.ReportFileSize;
            }
            // A null database clears the stored incident list.
            state.PiracyIncidentsData = database != null ? database.Items : null;
        }

        protected class PiracyIncidentDatabase
        {
            public PiracyIncidentDatabase()
            {
                Items = new List<PiracyIncident>();
            }

            public DateTime PublishedOn { get; set; }

            public List<PiracyIncident> Items { get; set; }

            public long ReportFileSize { get; set; }

            /// <summary>
            /// Makes a single pass keeping the smallest timestamp in start and the largest in end;
            /// with no items, start stays MaxValue and end stays MinValue.
            /// </summary>
            public void FindExtremumTimes(out DateTime start, out DateTime end)
            {
                start = DateTime.MaxValue;
                end = DateTime.MinValue;
                foreach (var i in Items)
                {
                    if (i.Timestamp < start)
                    {
                        start = i.Timestamp;
                    }
                    if (end < i.Timestamp)
                    {
                        // Last time is maximal data timestamp
                        end = i.Timestamp;
                    }
                }
            }
        }
    }
}
