/*
 * Declares the network settings types. EProxyMode and EProxyAuthMode choose how a proxy is set and
 * authenticated, and EProxySettingsBez assigns fixed numbers to named items. LoginInfos holds a
 * user's names, passwords and identifiers, and WebSrvUrls holds one address string per service.
 * Several enum members are aliases that share a number, so they compare equal and cannot be told
 * apart once stored.
 */
using System;

namespace MILATIA.Net {
    /// <summary>
    /// None is 2, not 0, so a default EProxyAuthMode is Custom.
    /// </summary>
    public enum EProxyAuthMode {
        Custom = 0,
        Windows = 1,
        None = 2,
        /// <summary>
        /// Basic and Manuell are aliases of Custom with the number 0, so a test against any of the
        /// three matches all of them, and converting such a value to text cannot tell which name
        /// was used.
        /// </summary>
        Basic = Custom,
        Manuell = Custom
    }

    /// <summary>
    /// IE is 0 and therefore the default mode.
    /// </summary>
    public enum EProxyMode {
        IE = 0,
        Custom = 1,
        /// <summary>
        /// Default is the same value as IE, and Manuel and ProxyServer are the same as Custom.
        /// Enum.Parse accepts each of these names, but the result keeps only the number.
        /// </summary>
        Default = IE,
        Manuel = Custom,
        ProxyServer = Custom
    }

    /// <summary>
    /// Numbered 0 to 17 in declaration order without gaps, so inserting a name in the middle
    /// changes the number of every later member.
    /// </summary>
    public enum EProxySettingsBez {
        GB_Server = 0,
        RB_Server_IE = 1,
        RB_Server_Custom = 2,
        GB_Server_Custom = 3,
        Lab_Server = 4,
        GB_Auth = 5,
        RB_Auth_None = 6,
        RB_Auth_Windows = 7,
        RB_Auth_Custom = 8,
        GB_Auth_Custom = 9,
        Lab_Username = 10,
        Lab_Password = 11,
        Lab_Domain = 12,
        But_Save = 13,
        Error = 14,
        Error_Enter_Server = 15,
        Error_Enter_Username = 16,
        Form = 17
    }

    /// <summary>
    /// Serializable: every public field takes part, so adding, removing or renaming a field changes
    /// the serialized shape.
    /// </summary>
    [Serializable]
    public struct LoginInfos {
        public string Benutzername;
        public string Passwort;
        /// <summary>
        /// Kat is a plain short, so a value never set reads as 0.
        /// </summary>
        public short Kat;
        /// <summary>
        /// mode is a string rather than an enum, so any text can be stored here.
        /// </summary>
        public string mode;
        /// <summary>
        /// Nullable, so a missing customer number or sequence number stays distinct from 0.
        /// </summary>
        public int? IKndNr;
        public short? LfdNr;
        public string VividUsername;
        public string VividPassword;
        public string AuDaConPassword;
        public string EuconUsername;
        public string BMFGuid;
        public string Trader;
    }

    /// <summary>
    /// A struct: assigning it copies every address field, so changing the copy leaves the source
    /// unchanged. In a default value every address is null.
    /// </summary>
    public struct WebSrvUrls {
        /// <summary>
        /// Unlike LoginInfos, this struct carries no Serializable attribute.
        /// </summary>
        public string WebSvcAdressCars;
        public string WebSvcAdressTrucks;
        public string WebSvcAdressParts;
        public string WebSvcAdressUniParts;
        public string WebSvcAdressLogin;
        public string WebSvcAdressRepairTimes;
        public string WebSvcAdressServiceData;
        public string WebSvcAdressErpInfo;
        public string WebSvcAdressErpInfo2;
        /// <summary>
        /// Tag is the only field without a WebSvcAdress or WebApp prefix.
        /// </summary>
        public string Tag;
        public string WebSvcAdressCalcVAw;
        public string WebSvcAdressTyreInfo;
        public string WebSvcAdressOEPrice;
        public string WebSvcAdressCarla;
        public string WebSvcAdressMDM;
        public string WebSvcAdressTechnicalData;
        public string WebSvcAdressTechnicalDataAISAd;
        public string WebSvcAdressTechnicalDataAISLtMd;
        public string WebSvcAdressTechnicalDataAISLt;
        public string WebSvcAdressTechnicalDataAISMd;
        public string WebSvcAdressTechnicalDataAISTm;
        public string WebSvcAdressTechnicalDataAISTree;
        public string WebSvcAdressTechnicalDataAISBasket;
        public string WebSvcAdressTechnicalDataAISTd;
        public string WebSvcAdressTechnicalDataAISSos;
        public string WebSvcAdressTechnicalDataAISInfo;
        public string WebSvcAdressTemotCar;
        public string WebSvcAdressTemotBlockimage;
        public string WebSvcAdressTemotArtikelimage;
        public string WebSvcAdressTemotCarSteeringparts;
        public string WebSvcAdressTemotBlockimageSteeringparts;
        public string WebSvcAdressTemotArtikelimageSteeringparts;
        public string WebSvcAdressWebsvcBMFConfig;
        public string WebSvcAdressWebsvcBMFPkw;
        public string WebSvcAdressWebsvcBMFRad;
        public string WebSvcAdressWebsvcBMFRadKombi;
        public string WebSvcAdressWebsvcBMFReifen;
        public string WebSvcAdressWebsvcBMFReifenKombi;
        public string WebSvcAdressOeNkw;
        public string WebSvcAdressSilverDAT2;
        public string WebSvcAdressEurotaxEre;
        public string WebSvcAdressMilatiaEre;
        public string WebSvcAdressAutodata;
        public string WebSvcAdressOE;
        public string WebSvcAdressPartego;
        public string WebSvcAdressWMobs;
        public string WebSvcAdressTeccom;
        public string WebSvcAdressMisc;
        public string WebSvcAdressVividLogin;
        public string WebSvcAdressAxle;
        public string WebSvcAdressAGS;
        public string WebSvcAdressFiOnline;
        public string WebSvcAdressFiOnlineCustomerService;
        public string WebSvcAdressFiOnlineAuthenticationService;
        public string WebAppFiOnlineRequestCid;
        public string WebAppFiOnlineFzgAuswahl;
        public string WebAppFiOnlineVorgangAuswahl;
        public string WebAppFiOnlineBase;
        public string WebSvcAdressLcv;
        public string WebSvcAdressV4;
        public string WebSvcAdressDATgrafik;
        public string WebSvcAdressOeResearch;
        public string WebSvcAdressEurotax;
        /// <summary>
        /// No field here checks its content, so an empty or malformed address is kept exactly as
        /// assigned.
        /// </summary>
        public string WebSvcAdressAsCalc;
    }
}
