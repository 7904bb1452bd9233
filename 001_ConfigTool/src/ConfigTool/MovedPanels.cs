namespace ConfigTool
{
    /// <summary>
    /// The Transfer Data module's on/off setting, laid out as ctlCardPayment.
    /// </summary>
    public class ctlDataTransfer : ctlCardPayment
    {
        public ctlDataTransfer()
        {
            MoveTags("TransferData");
        }
    }

    /// <summary>
    /// The Receive Trade module's on/off setting, laid out as ctlCardPayment.
    /// </summary>
    public class ctlReceiveTrade : ctlCardPayment
    {
        public ctlReceiveTrade()
        {
            MoveTags("ReceiveTrade");
        }
    }

    /// <summary>
    /// The Data Sync module's on/off setting, laid out as ctlCardPayment.
    /// </summary>
    public class ctlRetrieveData : ctlCardPayment
    {
        public ctlRetrieveData()
        {
            MoveTags("DataSync");
        }
    }

    /// <summary>
    /// The Auto Explorer module's on/off setting, laid out as ctlCardPayment.
    /// </summary>
    public class ctlDeviceExplore : ctlCardPayment
    {
        public ctlDeviceExplore()
        {
            MoveTags("AutoExplorer");
        }
    }

    /// <summary>
    /// The WAN Service module's on/off setting, laid out as ctlCardPayment.
    /// </summary>
    public class ctlWANService : ctlCardPayment
    {
        public ctlWANService()
        {
            MoveTags("WANService");
        }
    }

    /// <summary>
    /// The Receive Trade general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlRtCommonSet : ctlCPCommonSet
    {
        public ctlRtCommonSet()
        {
            MoveTags("ReceiveTrade.GeneralSettings");
        }
    }

    /// <summary>
    /// The Check Online general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlOmCommonSet : ctlCPCommonSet
    {
        public ctlOmCommonSet()
        {
            MoveTags("CheckOnline.GeneralSettings");
        }
    }

    /// <summary>
    /// The Data Sync general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlRdCommonSet : ctlCPCommonSet
    {
        public ctlRdCommonSet()
        {
            MoveTags("DataSync.GeneralSettings");
        }
    }

    /// <summary>
    /// The WAN Service general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlWsCommonSet : ctlCPCommonSet
    {
        public ctlWsCommonSet()
        {
            MoveTags("WANService.GeneralSettings");
        }
    }

    /// <summary>
    /// The Auto Explorer general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlDeCommonSet : ctlCPCommonSet
    {
        public ctlDeCommonSet()
        {
            MoveTags("AutoExplorer.GeneralSettings");
        }
    }

    /// <summary>
    /// The supervision log general settings, laid out as ctlCPCommonSet.
    /// </summary>
    public class ctlSlCommonSet : ctlCPCommonSet
    {
        public ctlSlCommonSet()
        {
            MoveTags("ReceiveSupervisionLog.GeneralSettings");
        }
    }

    /// <summary>
    /// The scale key technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlMainTechnicalSet : ctlCPTechnicalSet
    {
        public ctlMainTechnicalSet()
        {
            MoveTags("MTScaleKey.TechnicalSettings");
        }
    }

    /// <summary>
    /// The Receive Trade technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlRtTechnicalSet : ctlCPTechnicalSet
    {
        public ctlRtTechnicalSet()
        {
            MoveTags("ReceiveTrade.TechnicalSettings");
        }
    }

    /// <summary>
    /// The Check Online technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlOmTechnicalSet : ctlCPTechnicalSet
    {
        public ctlOmTechnicalSet()
        {
            MoveTags("CheckOnline.TechnicalSettings");
        }
    }

    /// <summary>
    /// The Data Sync technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlRdTechnicalSet : ctlCPTechnicalSet
    {
        public ctlRdTechnicalSet()
        {
            MoveTags("DataSync.TechnicalSettings");
        }
    }

    /// <summary>
    /// The WAN Service technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlWsTechnicalSet : ctlCPTechnicalSet
    {
        public ctlWsTechnicalSet()
        {
            MoveTags("WANService.TechnicalSettings");
        }
    }

    /// <summary>
    /// The supervision log technical settings, laid out as ctlCPTechnicalSet.
    /// </summary>
    public class ctlSlTechnicalSet : ctlCPTechnicalSet
    {
        public ctlSlTechnicalSet()
        {
            MoveTags("ReceiveSupervisionLog.TechnicalSettings");
        }
    }

    /// <summary>
    /// The Data Sync database connections, laid out as ctlRtDataBaseSet.
    /// </summary>
    public class ctlRdDataBaseSet : ctlRtDataBaseSet
    {
        public ctlRdDataBaseSet()
        {
            MoveTags("DataSync.DatabaseSettings");
        }
    }

    /// <summary>
    /// The Data Sync adapter settings, laid out as ctlRtAdapterSet.
    /// </summary>
    public class ctlRdAdapterSet : ctlRtAdapterSet
    {
        public ctlRdAdapterSet()
        {
            MoveTags("DataSync.AdapterSettings");
        }
    }
}
