namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    using System;
    using System.Collections.Generic;
    using Com.Torsatra.ServiceManager.BizLogic;

    /// <summary>
    /// Компаратор, используемый для сортировки вкладок с настройками кошельков.
    /// </summary>
    public class WalletComparer : IComparer<IWalletTab>
    {
        private readonly BLBaseGUID defaultWalletId;

        public WalletComparer(BLBaseGUID defaultWalletId)
        {
            this.defaultWalletId = defaultWalletId;
        }

        /// <summary>
        /// The default wallet comes first, then filled tabs, then the rest ordered by ordinal name.
        /// </summary>
        public int Compare(IWalletTab firstValue, IWalletTab nextValue)
        {
            if (firstValue.WalletId.Equals(nextValue.WalletId))
            {
                return 0;
            }

            // Настройки по умолчанию - это первая вкладка
            if (nextValue.WalletId.Equals(defaultWalletId))
            {
                return 1;
            }

            // Настройки по умолчанию - это первая вкладка
            if (firstValue.WalletId.Equals(defaultWalletId))
            {
                return -1;
            }

            // Заполненные настройки находятся до незаполненных настроек
            if (!firstValue.IsFilled && nextValue.IsFilled)
            {
                return 1;
            }

            if (firstValue.IsFilled && !nextValue.IsFilled)
            {
                return -1;
            }

            return String.CompareOrdinal(firstValue.WalletName, nextValue.WalletName);
        }
    }
}
