/*
 * Wraps a transport face record in an unchanging object: the constructor copies the name, site
 * name and domain and converts the default wallet id, while ordering uses the name alone and the
 * display strings build on each other.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.PersonalInfo;

public class BLFace : IComparable, IComparable<BLFace>
{
    private readonly BLBaseGUID defaultFaceWallet;

    private readonly string domain;
    private readonly string name;

    private readonly string siteName;

    public BLFace(TFace transport)
    {
        defaultFaceWallet = TLConverterBase.GetBaseGUID(transport.defaultFaceWallet);
        name = transport.name;
        siteName = transport.siteName;
        domain = transport.domain;
    }

    public BLBaseGUID DefaultFaceWallet
    {
        get { return defaultFaceWallet; }
    }

    public string Name
    {
        get { return name; }
    }

    public string SiteName
    {
        get { return siteName; }
    }

    public string Domain
    {
        get { return domain; }
    }

    public int CompareTo(BLFace other)
    {
        // Ordinal comparison ignores culture and is case-sensitive, so "Zed" sorts before "abc".
        return string.CompareOrdinal(name, other.name);
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for arguments that are not BLFace.
        return CompareTo((BLFace)obj);
    }

    public string NameAndSiteName
    {
        get { return string.Format("{0} ({1})", name, siteName); }
    }

    public string Description
    {
        // For name "Ann", site "Main" and domain "d", this gives "Ann (Main) [d]".
        get { return string.Format("{0} [{1}]", NameAndSiteName, domain); }
    }

    public override string ToString()
    {
        return Description;
    }
}
