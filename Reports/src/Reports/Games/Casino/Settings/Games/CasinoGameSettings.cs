using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    /// Settings for one casino game table, and the parameters may hold one entry per wallet.
    /// </summary>
    public class CasinoGameSettings : Entity {
        /// <summary>
        ///     Casino game settings constructor
        /// </summary>
        /// <param name="id">Casino game table id</param>
        /// <param name="image">Game image</param>
        /// <param name="parameters">Game parameters</param>
        /// <exception cref="System.ArgumentException">Thrown when id is not set</exception>
        public CasinoGameSettings(
            BLBaseGUID id,
            byte[] image,
            ICollection<CasinoGameSettingsParameter> parameters
        ) {
            // A missing id is rejected before anything else is assigned; image and parameters may
            // be null.
            Id = id ?? throw new System.ArgumentException();
            Image = image;
            Parameters = parameters;
        }

        /// <summary>
        /// This overload runs the id check first through the base overload, then fills the display
        /// fields, which stay null when the short overload is used.
        /// </summary>
        public CasinoGameSettings(BLBaseGUID id, byte[] image, ICollection<CasinoGameSettingsParameter> parameters, string name,
            string category, string face)
            : this(id, image, parameters) {
            Category = category;
            Face = face;
            Name = name;
        }

        public string Category { get; }
        public string Face { get; }
        public string Name { get; }

        /// <summary>
        /// Game image
        /// </summary>
        public byte[] Image { get; }
        
        /// <summary>
        /// Collection of parameters
        /// </summary>
        public ICollection<CasinoGameSettingsParameter> Parameters { get; }
    }
}
