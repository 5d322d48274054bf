namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// The list of names for noon report parameters from ExtraData.
    /// </summary>
    internal enum NoonReportParameterNamesEnum
    {
        /// <summary>
        /// Member names serve as the ExtraData keys, so renaming one changes the key it looks up.
        /// </summary>
        MinSpeed,
        MaxSpeed,
        AverageSpeed,
        ReportedSpeed,
        Distance,
        WindSpeed,
        WindDirection,
        WavesHeight,
        WavesDirection,
        SwellWavesHeight,
        SwellWavesDirection,
        MeRpm,
        MeFoConsumption,
        MeLsfoConsumption,
        AeFoConsumption,
        HoursInOpenSeaPassage,
        Latitude,
        Longitude,
        Heading
    }
}
