/*
 * Feeds a grouped single-select control with wallet types and exposes the chosen wallet's id. Both
 * setters turn each group's list into GuidItemViewModel items keyed by the wallet type's Guid.
 * SetWallets labels them with the wallet name, and SetCurrencyCodes labels them with the currency
 * code from the format provider. Either setter hands the items to the base Init along with
 * CreateTreeItem. SelectWallet searches AllItems, so it needs one of the setters to have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedSingleSelectorControl;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.CurrencyFilter.View
{
    public class WalletSingleSelectViewModel : GroupedSingleSelectViewModel<GuidItemViewModel>
    {
        public BLBaseGUID SelectedWallet => SelectedKey.Key;

        public void SetWallets(IReadOnlyDictionary<string, IReadOnlyList<BLWalletType>> walletTypes)
        {
            Init(walletTypes.ToDictionary(pair => pair.Key, pair => GetWalletItems(pair.Value)), CreateTreeItem);
        }

        public void SetCurrencyCodes(IReadOnlyDictionary<string, IReadOnlyList<BLWalletType>> walletTypes, ServerFormatProvider formatProvider)
        {
            Init(walletTypes.ToDictionary(pair => pair.Key, pair => GetCurrencyCodeItems(pair.Value, formatProvider)), CreateTreeItem);
        }

        public void SelectWallet(BLBaseGUID walletId)
        {
            // LINQ First throws InvalidOperationException when no item in AllItems has this id.
            var walletItem = AllItems.First(item => item.Key.Key.Equals(walletId));
            SelectedKey = walletItem.Key;
        }

        private static IReadOnlyList<GuidItemViewModel> GetCurrencyCodeItems(IReadOnlyList<BLWalletType> walletTypes, ServerFormatProvider formatProvider)
        {
            // Two wallet types with the same currency show the same label but keep separate Guid
            // keys, so picking either one still gives its own wallet.
            return walletTypes.Select(walletType => new GuidItemViewModel(walletType.Guid, formatProvider.GetWalletCurrencyCode(walletType.Guid), true, true)).ToList();
        }

        private static IReadOnlyList<GuidItemViewModel> GetWalletItems(IReadOnlyList<BLWalletType> walletTypes)
        {
            return walletTypes.Select(walletType => new GuidItemViewModel(walletType.Guid, walletType.Name, true, true)).ToList();
        }

        private static TreeItemViewModel<GuidItemViewModel> CreateTreeItem(GuidItemViewModel item)
        {
            // The tree node's text is the item's Value, which is the wallet name or currency code
            // chosen by the setter.
            return new TreeItemViewModel<GuidItemViewModel>(item, item.Value);
        }

    }
}
