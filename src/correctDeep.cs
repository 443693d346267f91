namespace SmartView
{
    /// <summary>
    /// One depth, in metres, onto which SampleTemp.CorrectDeeps resamples a profile.
    /// </summary>
    public class correctDeep
    {
        public float Deep { get; set; }
    }
}
