/*
 * Supplies a WalletFormat for a wallet id and an optional pocket type.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
	interface IWalletFormatProvider
	{
		WalletFormat GetWalletFormat(PocketType? pocketType, BLBaseGUID walletId);
	}
}
