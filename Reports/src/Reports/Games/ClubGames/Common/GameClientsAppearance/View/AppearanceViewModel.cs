/*
 * Base view models for tag appearance rows. Each has a TagType and tag text, reports whether it
 * shows an icon, and copies state from another instance. The color variant copies only its Color.
 */
using System;
using System.Drawing;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Utils;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View
{
    internal abstract class AppearanceViewModel: ICopyState<AppearanceViewModel>
    {
        public TagType Type { get; set; }
        public string Tag { get; set; }

        public abstract bool HasIcon();
        public abstract void CopyState( AppearanceViewModel obj );
    }

    internal abstract class ColorAppearanceViewModel : AppearanceViewModel
    {
        public Color Color { get; set; }

        /// <summary>
        /// The cast throws InvalidCastException if viewModel is not a ColorAppearanceViewModel.
        /// Type and Tag are left unchanged.
        /// </summary>
        public override void CopyState( AppearanceViewModel viewModel )
        {
            var colorViewModel = (ColorAppearanceViewModel)viewModel;
            Color = colorViewModel.Color;
        }
    }
}
