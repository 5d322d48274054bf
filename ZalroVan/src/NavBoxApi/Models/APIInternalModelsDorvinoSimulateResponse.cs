namespace NavBoxApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the simulation points of a computed route, with an error message for failures.
    /// </summary>
    public class APIInternalModelsDorvinoSimulateResponse
    {
        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsDorvinoSimulateResponse class.
        /// </summary>
        public APIInternalModelsDorvinoSimulateResponse() { }

        /// <summary>
        /// Initializes a new instance of the
        /// APIInternalModelsDorvinoSimulateResponse class.
        /// </summary>
        public APIInternalModelsDorvinoSimulateResponse(IList<DorvinoDataContractSimulationPoint> simulationPoints = default(IList<DorvinoDataContractSimulationPoint>), string errorMessage = default(string))
        {
            // Check ErrorMessage before using SimulationPoints, since either may be null.
            SimulationPoints = simulationPoints;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets an array of simulation data with the computed optimal
        /// route
        /// </summary>
        [JsonProperty(PropertyName = "simulation_points")]
        public IList<DorvinoDataContractSimulationPoint> SimulationPoints { get; set; }

        /// <summary>
        /// Gets or sets error message as user readable string
        /// </summary>
        [JsonProperty(PropertyName = "error_message")]
        public string ErrorMessage { get; set; }

    }
}
