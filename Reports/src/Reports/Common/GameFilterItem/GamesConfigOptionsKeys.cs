/*
 * Bit flags combined with |; None is 0.
 */
using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem
{
    [Flags]
    public enum GamesConfigOptionsKeys
    {
        None = 0,

        RoomLobby = 0x0001,

        MachineLobby = 0x0002,

        GoldJackpot = 0x0004,

        /// <summary>
        /// Lobby is 0x0003, so HasFlag(Lobby) needs both lobby bits.
        /// </summary>
        Lobby = RoomLobby | MachineLobby,
    }
}
