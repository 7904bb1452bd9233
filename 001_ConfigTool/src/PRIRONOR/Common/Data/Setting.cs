namespace PRIRONOR.Common.Data
{
    /// <summary>
    /// One named setting sent to the scale-key service. The scale list travels in Scales.
    /// </summary>
    public class Setting
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public Scale[] Scales { get; set; }
    }

    /// <summary>
    /// One named setting as the scale-key service returns it.
    /// </summary>
    public class SettingResult
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public Scale[] Scales { get; set; }
    }
}
