/*
 * Downloads a JSON description of weather layers and hands the parsed result to a callback. Load
 * starts one asynchronous download at a time, guarded by a static flag that the completion handler
 * clears. ProcessOriginalData turns each raw layer into a WeatherLayerInfo keyed by its id, using
 * ParseDateTime for the analysis time and the time steps. Download and parse errors reach the
 * callback as null.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;

using ZalroVan.Auxiliary;

namespace ZalroVan.BL {
  public class WeatherDataDescriptionLoader {
    #region public

    public delegate void WeatherDataDescriptionLoadedEventHandler(WeatherDataDescription weatherDataDescription);

    /// <summary>
    /// Returns without calling action when a download is already running or action is null.
    /// Otherwise action runs later from the completion handler, or at once with null if starting
    /// the request throws.
    /// </summary>
    public static void Load(WeatherDataDescriptionLoadedEventHandler action) {
      if (_isDataLoading || null == action) {
        return;
      }

      try {
        _isDataLoading = true;

        WebClient webClient = new WebClient();
        webClient.DownloadDataCompleted += (sender, args) => {
          // Cleared before any check, so a failed download still lets the next Load start.
          _isDataLoading = false;
          if ((null != args.Error) || (null == args.Result)) {
            action(null);
            return;
          }
          try {
            var byteArray = args.Result;

            WeatherDataDescription data = ProcessOriginalData(JsonHelper.JsonDeserialize<WeatherDataDescriptionInternal>(Encoding.UTF8.GetString(byteArray, 0, byteArray.Length)));

            action(data);
          } catch (Exception) {
            action(null);
          }
        };
        string uriString = DescriptionUrl + "?" + Utils.RandomString(6, 12);

        webClient.DownloadDataAsync(new Uri(uriString));
      } catch (Exception) {
        action(null);
      }
    }

    #endregion public

    #region private

    /// <summary>
    /// Used when the WeatherLayersAddress app setting is absent.
    /// </summary>
    private static readonly string DescriptionUrl = ConfigurationManager.AppSettings["WeatherLayersAddress"] ?? "http://stv.stormgeo.com/layers";

    /// <summary>
    /// Shared by all callers; it is true from the start of a request until its completion handler
    /// runs.
    /// </summary>
    private static bool _isDataLoading;

    #region structures

    public class WeatherLayerInfoInternal {
      public string AnaTime { get; set; }
      public string LayerId { get; set; }
      public string Description { get; set; }
      public string[] TimeSteps { get; set; }
    }

    public class WeatherDataDescriptionInternal {
      public WeatherLayerInfoInternal[] Layers { get; set; }
    }

    #endregion structures

    /// <summary>
    /// A layer whose analysis time does not parse is dropped, and its unparseable time steps are
    /// left out while the rest are sorted. A later layer with the same LayerId replaces an earlier
    /// one.
    /// </summary>
    private static WeatherDataDescription ProcessOriginalData(WeatherDataDescriptionInternal originalData) {
      if (null == originalData) {
        return null;
      }
      WeatherDataDescription weatherDataDescription = new WeatherDataDescription();
      foreach (var originalLayerInfo in originalData.Layers) {
        try {
          var anaTime = ParseDateTime(originalLayerInfo.AnaTime);
          if (!anaTime.HasValue) {
            continue;
          }

          WeatherLayerInfo newLayerInfo = new WeatherLayerInfo(originalLayerInfo.LayerId, originalLayerInfo.Description,
            anaTime.Value, originalLayerInfo.TimeSteps.Length);
          foreach (var originalTimeStep in originalLayerInfo.TimeSteps) {
            var timeStep = ParseDateTime(originalTimeStep);
            if (timeStep.HasValue) {
              newLayerInfo.AvailableTime.Add(timeStep.Value);
            }
          }

          newLayerInfo.AvailableTime.Sort();

          weatherDataDescription.LayerInfos[newLayerInfo.Id] = newLayerInfo;
        } catch (FormatException) {
          //Skip
        } catch (OverflowException) {
          //Skip
        }
      }
      return weatherDataDescription;
    }

    /// <summary>
    /// Reads 12 characters as year (4 digits), then month, day, hour and minute (2 each), with
    /// seconds set to 0 and an unspecified Kind; any other length gives null.
    /// </summary>
    private static DateTime? ParseDateTime(string str) {
      if ((null == str) || (12 != str.Length)) {
        return null;
      }
      return new DateTime(
        Convert.ToInt32(str.Substring(0, 4)),
        Convert.ToInt32(str.Substring(4, 2)),
        Convert.ToInt32(str.Substring(6, 2)),
        Convert.ToInt32(str.Substring(8, 2)),
        Convert.ToInt32(str.Substring(10, 2)),
        0
      );
    }

    #endregion private
  }
}
