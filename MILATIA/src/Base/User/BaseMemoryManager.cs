/*
 * Defines numeric keys and record types for collected statistics. The key values are set
 * explicitly and skip 24. The type values start at 1, and the unassigned members continue as 2 to
 * 7 in declaration order, so inserting a member renumbers the members after it.
 */
using MILATIA;
using MILATIA.BDF;
using MILATIA.Base.Helper;

namespace MILATIA.Base.User
{
    public enum EStatisticKey
    {
        Vin = 1,
        CustomerSatisfaction = 2,
        OSVersion = 3,
        Framework = 4,
        ScreenResolution = 5,
        KTypNr = 6,
        Manufacturer = 7,
        Module = 8,
        Comment = 9,
        ModuleSection = 10,
        Name = 11,
        Name2 = 12,
        Name3 = 13,
        Street = 14,
        Postcode = 15,
        City = 16,
        Country = 17,
        Phone = 18,
        Email = 19,
        ExternCustomerNo = 20,
        ExternUsername = 21,
        ExternPassword = 22,
        PCCode = 23,
        AutodataMID = 25
    }

    public enum EStatisticType
    {
        Vin_NKW = 1,
        CustomerSatisfaction,
        Systeminfo,
        Missing_KTyp_ADTyp_Ref,
        DATCustomerRegistration,
        Missing_KTyp_VividTyp_Ref_ServiceData,
        Missing_KTyp_VividTyp_Ref_TechnicalData
    }
}
