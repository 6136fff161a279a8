/*
 * Defines the data access layer contracts: enums for a layer's source kind, status and type, and a
 * manager interface that holds shared settings with a change event for each. Those settings are
 * the proxy, service URLs, login, timeout, country, language, keep-alive, Expect100, session id
 * and user. The manager can also look up, list and start layers by type. Each layer implements
 * IManagedDal, receives the manager in Start, and reports through Check, Stop, Login, its status
 * and an availability-changed event of the delegate declared first.
 */
using System;
using System.Collections.Generic;

namespace MILATIA.Windows.Templates {
    public delegate void DataSourceAvailableChangedDelegate(object o, DalEventArgs e);

    /// <summary>
    /// Both is its own value 2, not a flag combination; Network | Local gives 1, which is Local.
    /// </summary>
    public enum EDalDataSourceTyp {
        Network = 0,
        Local = 1,
        Both = 2
    }

    public enum EDalStatus {
        Loaded = 0,
        Checked = 1,
        Started = 2,
        Stoped = 3,
        /// <summary>
        /// NONE is 4, not 0, so a default or uninitialized EDalStatus reads as Loaded.
        /// </summary>
        NONE = 4
    }

    public enum EDalTyp {
        Fahrzeuge = 0,
        Artikel = 1,
        Technischedaten = 2,
        Arbeitswerte = 3,
        Inspektionsdaten = 4,
        ErpInfos = 5,
        TyreInfo = 6,
        TyreInfoJN = 7,
        OEPrice = 8,
        OENKW = 9,
        Ere = 10,
        SilverDAT = 11,
        Temot = 12,
        Autodata = 13,
        OE = 14,
        Login = 15,
        Misc = 16,
        FiOnline = 17,
        AGS = 18,
        DAT = 19,
        OeResearch = 20,
        Eurotax = 21,
        AsCalc = 22
    }

    [VersionControl("2007-08-13", EDeveloper.DO, "Use Proxy, GetProxy deaktiviert")]
    public interface IDalManager {
        event DataSourceAvailableChangedDelegate DataSourceAvailableChanged;
        event NormDelegate ProxyDataChanged;
        event NormDelegate LoginInfoChanged;
        event NormDelegate WebSrvUrlsChanged;
        event NormDelegate CountryChanged;
        event NormDelegate LanguageChanged;
        event NormDelegate KeepAlliveChanged;
        event NormDelegate Expect100Changed;
        event NormStringDelegate SessionIdChanged;
        bool IsDalAvailable(Type dal);
        MILATIA.Net.Proxy Proxy { get; set; }
        MILATIA.Manager.OnlineDalParameters OnlineParameters { get; }
        MILATIA.Net.WebSrvUrls WebSrv { get; set; }
        MILATIA.Net.LoginInfos LoginInfo { get; set; }
        int GlobalTimeout { get; set; }
        void DataSourceAvilableChanged(object o, DalEventArgs e);
        List<StructDalIdentifyAttribute> GetAllDals();
        MILATIA.Globalization.Country Country { get; }
        MILATIA.Globalization.Language Language { get; }
        bool KeepAllive { get; }
        bool Expect100 { get; }
        T Dal<T>();
        bool GetNewSessionId();
        string SessionId { get; }
        MILATIA.User.ManagedUser User { get; }
        bool CheckErrorCode(int eCode);
        void StartDal<T>(string guId);
        string GetSystemVolumeSN();
    }

    public interface IManagedDal {
        bool DataSourceAvailable { get; }
        string DataSourceVersion { get; }
        string DalName { get; }
        EDalTyp DalTyp { get; }
        string DataSourceName { get; }
        EDalDataSourceTyp DataSourceTyp { get; }
        event DataSourceAvailableChangedDelegate EventDataSourceAvailableChanged;
        string Guid { get; }
        void Start(IDalManager dalManager);
        void Check();
        void Stop();
        /// <summary>
        /// The result is a nullable int, so null is a possible result apart from every numeric
        /// code.
        /// </summary>
        int? Login();
        EDalStatus Status { get; }
        bool IsStarted { get; }
        bool KeepAlliveWebSvc { get; }
    }
}
