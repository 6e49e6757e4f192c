namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletPocket
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Com.Torsatra.ServiceManager.BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;

    /// <summary>
    /// Проприитарный кошелек и карман кошелька.
    /// </summary>
    internal class WalletPocket
    {
        /// <summary>
        /// Код типа собственного кошелька из таблицы TWALLETTYPES.
        /// </summary>
        public BLBaseGUID WalletId { get; set; }

        /// <summary>
        /// Короткое имя (код) собственного кошелька из таблицы TWALLETTYPES.
        /// </summary>
        public string WalletShortName { get; set; }

        /// <summary>
        /// Код каждого из трех карманов, из таблицы TCVS_POCKETS.
        /// </summary>
        public BLBaseGUID PocketId { get; set; }

        /// <summary>
        /// Имя каждого из трех карманов (из таблицы TCVS_POCKETS).
        /// </summary>
        public string PocketName { get; set; }
    }

    /// <summary>
    /// Представляет имя кошелька со карманом
    /// "Имя кошелька" + "Имя кармана".
    /// </summary>
    internal class WalletPocketItem
    {
        private readonly WalletPocket walletPocket;
        private readonly string text;

        public WalletPocketItem(WalletPocket walletPocket)
        {
            this.walletPocket = walletPocket;
            // The display text is fixed at construction, so later changes to the WalletPocket do
            // not update it.
            text = walletPocket.WalletShortName + " " + walletPocket.PocketName;
        }

        public WalletPocket WalletPocket => walletPocket;

        /// <summary>
        /// Усеченное значение, комбинирующее ShortName кошелька и PocketName кармана.
        /// </summary>
        /// <returns>Форматированная строка имени кошелька и кармана.</returns>
        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Builds the full cross product of general wallet types and pocket types.
    /// </summary>
    internal class WalletPockets
    {
        private readonly BLSessionData sessionData;
        private readonly IReadOnlyDictionary<BLBaseGUID, string> pocketTypesDictionary;

        public WalletPockets(IReadOnlyDictionary<BLBaseGUID, string> pocketTypesDictionary, IServer server)
        {
            sessionData = SessionDataCache.Instance[server];

            this.pocketTypesDictionary = pocketTypesDictionary;
        }

        /// <summary>
        /// Получить список проприитарных кошельков с карманом.
        /// </summary>
        /// <returns>Список проприитарных кошельков с карманом.</returns>
        public IReadOnlyList<WalletPocket> GetWalletPockets()
        {
            // Wallets are sorted by ShortName using the invariant culture, so the list order does
            // not depend on the user's locale.
            var walletTypes = sessionData.GetWalletTypes(WalletAttributes.General).Values.ToList();
            
            walletTypes.Sort((first, next) => string.Compare(first.ShortName, next.ShortName, StringComparison.InvariantCulture));

            var walletPockets = new List<WalletPocket>();

            foreach (var walletType in walletTypes)
            {
                // Pockets keep the dictionary's enumeration order, so each wallet lists its
                // pockets in the same order.
                foreach (var pocket in pocketTypesDictionary)
                {
                    var pocketId = pocket.Key;

                    walletPockets.Add(new WalletPocket
                    {
                        WalletId = walletType.Guid,
                        WalletShortName = walletType.ShortName,
                        PocketId = pocketId,
                        PocketName = pocket.Value,
                    });
                }
            }

            return walletPockets;
        }
    }
}
