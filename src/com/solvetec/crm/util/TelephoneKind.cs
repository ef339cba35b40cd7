namespace com.solvetec.crm.util
{
    /// <summary>
    /// 电话号码的类型，由Tools.getTelephoneKind判断
    /// </summary>
    public enum TelephoneKind
    {
        INVALID,
        LOCAL_TELEPHONE,
        OUTSIDE_TELEPHONE,
        LOCAL_MOBILE,
        OUTSIDE_MOBILE,
        TELE_800,
        TELE_400,
        OUTSIDE_TELEPHONE_ATTACH_LINE,
        OUTSIDE_TELEPHONE_ATTACH_TWO_LINE
    }
}
