/*
 * Transport shapes of casino game settings. TCasinoGameSettings is read with its image as a stored
 * file and one parameter group per wallet type. TSetCasinoGameSettings sends the image as bytes,
 * with plain parameter values.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TCasinoGameSettings : TBaseObject
    {
        public string name;

        public TGuid category;

        public string face;

        public TFileStorageItem image;

        /// <summary>
        /// Each group is keyed by its walletType.
        /// </summary>
        public TCasinoGameSettingsParameterGroup[] parameters;
    }

    public class TCasinoGameSettingsParameterGroup
    {
        public TGuid walletType;

        public TCasinoAutoplayParameters autoplay;

        /// <summary>
        /// Nullable on the read side, like minimumReelSpinTime, whereas the set group below always
        /// carries a plain bool and int.
        /// </summary>
        public bool? doubleUp;

        public int? minimumReelSpinTime;

        public TCasinoPayoutPercent payoutPercent;
    }

    public class TCasinoPayoutPercent
    {
        public int value;

        /// <summary>
        /// The percents that may be chosen; value holds the current one.
        /// </summary>
        public int[] availableValues;
    }

    public class TCasinoAutoplayParameters
    {
        public bool enabled;

        public int[] maximumSpins;

        public TCasinoAutoplayLimit singleWinLimits;

        public TCasinoAutoplayLimit totalLossLimits;
    }

    public class TCasinoAutoplayLimit
    {
        public bool enabled;

        public int[] limits;
    }

    public class TSetCasinoGameSettings : TBaseObject
    {
        /// <summary>
        /// Raw bytes here, where the read form holds a TFileStorageItem.
        /// </summary>
        public byte[] image;

        public TSetCasinoGameSettingsParameterGroup[] parameters;
    }

    public class TSetCasinoGameSettingsParameterGroup
    {
        public TGuid walletType;

        public TCasinoAutoplayParameters autoplayParameters;

        public bool doubleUp;

        public int payoutPercent;

        public int minimumReelSpinTime;
    }
}
