/*
 * Data classes for one scale and how it is reached. A Scale carries its number, name, type,
 * connection kind and store IDs, and ScaleConnectParams holds an address and a port for a network
 * connection and for an internet connection. ScaleTypeEnums and ConnectTypeEnums list the allowed
 * models and connection kinds, but Scale keeps ScaleType and ConnectType as plain strings, so
 * nothing in these classes ties a scale to those enums.
 */
using System.Xml.Serialization;

namespace PRIRONOR.Common.Data
{
    /// <summary>
    /// One scale in the scale-key service's list, identified by DeviceID.
    /// </summary>
    public class Scale
    {
        public string DeviceID { get; set; }
        public int ScaleNo { get; set; }
        public string ScaleName { get; set; }
        public string ConnectType { get; set; }
        public string ScaleType { get; set; }
        public ScaleConnectParams ConnectParams { get; set; }
        /// <summary>
        /// Nullable, so a scale whose decimal digits were never set can be told apart from one set
        /// to 0.
        /// </summary>
        public int? DecimalDigits { get; set; }
        public string MacAddress { get; set; }
        public string LocalStoreID { get; set; }
        public string CWANID { get; set; }
    }

    public class ScaleConnectParams
    {
        public ScaleConnectParamsNetworkParams NetworkParams { get; set; }
        public ScaleConnectParamsInternetParams InternetParams { get; set; }
    }

    public class ScaleConnectParamsNetworkParams
    {
        public string Address { get; set; }
        public int Port { get; set; }
    }

    public class ScaleConnectParamsInternetParams
    {
        public string Address { get; set; }
        public int Port { get; set; }
    }

    /// <summary>
    /// Scale models; the XmlEnum names are what the scale list shows and stores.
    /// </summary>
    public enum ScaleTypeEnums
    {
        [XmlEnum("Counter Scale")]
        CounterScale,
        [XmlEnum("Label Printing Scale")]
        LabelPrintingScale,
        [XmlEnum("Hanging Scale")]
        HangingScale,
        [XmlEnum("Self Service Scale")]
        SelfServiceScale
    }

    public enum ConnectTypeEnums
    {
        Network,
        Internet
    }
}
