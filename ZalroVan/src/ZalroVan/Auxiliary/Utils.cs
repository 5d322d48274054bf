/*
 * General helpers: random uppercase strings, running an action on a dedicated STA thread as an
 * awaitable Task, and an ordinal membership test on a string list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ZalroVan.Auxiliary
{
    internal class Utils
    {
        /// <summary>
        /// A single Random, seeded from the clock, is shared by all RandomString calls.
        /// </summary>
        private static readonly Random Random = new Random((int) DateTime.Now.Ticks);

        public static string RandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                // 26 × [0,1) + 65 floors to 65..90, which are the character codes 'A' to 'Z'.
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26*Random.NextDouble() + 65)));
                builder.Append(ch);
            }

            return builder.ToString();
        }

        public static string RandomString(ushort minLength, ushort maxLength)
        {
            // A zero minimum is raised to 1, so this overload never returns an empty string.
            if (minLength == 0)
            {
                minLength = 1;
            }
            // When the range is empty or inverted, the length is exactly minLength.
            if (maxLength <= minLength)
            {
                return RandomString(minLength);
            }

            // The upper bound of Random.Next is exclusive: (3, 6) yields lengths 3, 4 or 5, never
            // 6.
            int size = Random.Next(minLength, maxLength);
            StringBuilder builder = new StringBuilder();
            for(int i=0;i<size;i++)
            {
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26*Random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Runs func on a new single-threaded-apartment thread, which STA-bound COM and UI
        /// components require. The returned task completes when func finishes, and faults with
        /// func's exception if it throws.
        /// </summary>
        public static Task StartStaTask(Action func)
        {
            var tcs = new TaskCompletionSource<object>();
            var thread = new Thread(() =>
            {
                try
                {
                    func();
                    tcs.SetResult(null);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Case-sensitive ordinal match. Null or empty list entries are skipped, so an empty or
        /// null name never matches.
        /// </summary>
        public static bool IsListContain(IList<string> list, string name)
        {
            bool res = false;
            if (list != null && 0 < list.Count)
            {
                foreach (var item in list)
                {
                    if (!String.IsNullOrEmpty(item))
                    {
                        if (0 == String.CompareOrdinal(item, name))
                        {
                            res = true;
                            break;
                        }
                    }
                }
            }
            return res;
        }
    }
}
