/*
 * Builds 1000 synthetic fleet vessels with ids 0 to 999, each wrapped with a null second argument,
 * a random track point and a start date 30 days before now.
 */
using System;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;
namespace ZalroVan.BL {
  class VesselsTestGenerator {
    public static List<FleetVesselViewModel> GenerateVessels(){
	  var rnd = new Random();
      var retVal = new List<FleetVesselViewModel>();
      for (int i = 0; i < 1000; ++i){
        // NextDouble is in [0,1), so shifting by 0.5 puts longitude in [-180,180) and latitude in
        // [-75,75); for example, 0.75 gives longitude 90. Timestamps fall up to about 10 hours
        // before now, and CustomerId is ten times the index.
        retVal.Add(new FleetVesselViewModel(new VesselBaseDataViewModel(){
          Name = $"Test Vessel {i}",
          Id = i,
          Position = new TrackPoint(){ 
            Longitude = (rnd.NextDouble() - 0.5) * 360,
            Latitude =  (rnd.NextDouble() - 0.5) * 150,
            Course = rnd.NextDouble() * 360,
            Speed = rnd.NextDouble() * 18,
            TimeStamp = DateTime.UtcNow - new TimeSpan((int)(rnd.NextDouble()*10), (int)(rnd.NextDouble()*59), (int)(rnd.NextDouble()*59))
          },
          CustomerId = i*10,
          StartDate = DateTime.UtcNow - new TimeSpan(30, 0, 0, 0),
        }, null));
      }
      return retVal;
    }
  }
}
